/*
 * Tests for outfit building and a few small debug components. They cover a combiner that merges a
 * template's body with one clothes part onto a cloned skeleton, a component that hides children
 * tagged Clothes, and helpers that log their call order, toggle a child on mouse buttons and write
 * a text file. The constructor calls Engine.Reset, and xUnit runs it once for each test, so every
 * test starts from an empty scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Outfits and the debug helpers.</summary>
public class OutfitTests
{
	public OutfitTests()
	{
		Engine.Reset();
	}

	/// <summary>
	/// Adds a named SkinnedMeshRenderer to the template. It gets a mesh with the given vertex and
	/// submesh counts, the given bones, and one material per submesh named after the part plus the
	/// index. For example, clothes1 with two submeshes gets clothes10 and clothes11.
	/// </summary>
	static SkinnedMeshRenderer Part(GameObject template, string name, int vertices, int subMeshes, params Transform[] bones)
	{
		SkinnedMeshRenderer part = GameLevel.Add<SkinnedMeshRenderer>(template, name);
		part.sharedMesh = new Mesh { vertices = new Vector3[vertices], subMeshCount = subMeshes };
		part.bones = bones;
		part.materials = Enumerable.Range(0, subMeshes).Select(i => new Material { name = name + i }).ToArray();
		return part;
	}

	[Fact]
	public void OutfitIsOneSkinnedMeshAndEachClickSwapsToTheNext()
	{
		// The template's Animator avatar and controller are the values the combined model's
		// Animator is expected to copy.
		GameObject template = Engine.Prefab(new GameObject("Template"));
		Animator look = template.AddComponent<Animator>();
		look.avatar = new Avatar();
		look.runtimeAnimatorController = new RuntimeAnimatorController();
		Transform hips = GameLevel.Make("Hips", template).transform, spine = GameLevel.Make("Spine", template).transform;
		Part(template, "body", 4, 1, hips, spine);
		Part(template, "clothes1", 3, 2, spine);
		Part(template, "clothes2", 5, 1, hips);
		GameObject skeleton = Engine.Prefab(new GameObject("Skeleton"));
		skeleton.AddComponent<Animator>();
		GameLevel.Make("Spine", GameLevel.Make("Hips", skeleton));
		GameObject changer = GameLevel.Make("Changer");
		MyChangeClose change = changer.AddComponent<MyChangeClose>();
		change.prefabss = template;
		change.guge = skeleton;
		Engine.Load(changer);
		Play.Frames(1);

		GameObject model = GameObject.Find("Skeleton(Clone)");
		SkinnedMeshRenderer skin = model.GetComponent<SkinnedMeshRenderer>();
		// Body plus clothes1 give three submeshes, with bones and materials in the same order.
		// Every bone is found under the skeleton clone's root.
		Assert.Equal(4 + 3 + 3, skin.sharedMesh.vertices.Length);
		Assert.Equal(3, skin.sharedMesh.subMeshCount);
		Assert.Equal(new[] { "Hips", "Spine", "Spine" }, skin.bones.Select(b => b.name));
		Assert.All(skin.bones, b => Assert.Equal(model.transform, b.root));
		Assert.Equal(new[] { "body0", "clothes10", "clothes11" }, skin.materials.Select(m => m.name));
		Assert.Equal(look.avatar, model.GetComponent<Animator>().avatar);
		Assert.Equal(look.runtimeAnimatorController, model.GetComponent<Animator>().runtimeAnimatorController);
		// One frame later, no Template clone remains.
		Play.Frames(1);
		Assert.Null(GameObject.Find("Template(Clone)"));

		// A left click swaps to clothes2: 4 + 5 vertices and two submeshes. The next click brings
		// back the first count of 10, so the clicks cycle through the outfits.
		Engine.MouseDown(0);
		Play.Frames(1);
		Assert.Equal(4 + 5, skin.sharedMesh.vertices.Length);
		Assert.Equal(2, skin.sharedMesh.subMeshCount);
		Assert.Equal(new[] { "Hips", "Spine", "Hips" }, skin.bones.Select(b => b.name));
		Engine.MouseDown(0);
		Play.Frames(1);
		Assert.Equal(10, skin.sharedMesh.vertices.Length);
	}

	[Fact]
	public void ClothesTaggedChildrenAreCollectedAndHidden()
	{
		// No frame is run here: qw1 collects the tagged children, in order, during Engine.Load and
		// deactivates them. The untagged arm stays active.
		GameObject body = GameLevel.Make("Body");
		GameObject shirt = GameLevel.Make("Shirt", body, "Clothes"), hat = GameLevel.Make("Hat", body, "Clothes"), arm = GameLevel.Make("Arm", body);
		qw1 clothes = body.AddComponent<qw1>();
		Engine.Load(body);
		Assert.Equal(new[] { shirt, hat }, clothes.clothes);
		Assert.False(shirt.activeSelf);
		Assert.False(hat.activeSelf);
		Assert.True(arm.activeSelf);
	}

	[Fact]
	public void DebugHelpersLogTheirOrderToggleAChildAndWriteTheFile()
	{
		// The finally block restores Console.Out even when an assertion fails.
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			GameObject root = GameLevel.Make("Root");
			root.AddComponent<qw>();
			root.AddComponent<cs>();
			root.AddComponent<cs1>();
			root.AddComponent<cs2>();
			GameObject child = GameLevel.Make("Child", root);
			Engine.Load(root);
			Play.Frames(1);
			// Load writes the two Awake and OnEnable lines, and the four Start lines follow within
			// one frame.
			Assert.Equal(new[] { "qwRoot;Awek", "3OnEnable", "qwRoot;Start", "1Start", "2Start", "3Start" }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
			// Mouse button 0 hides the child and button 1 shows it again.
			Engine.MouseDown(0);
			Play.Frames(1);
			Assert.False(child.activeSelf);
			Engine.MouseDown(1);
			Play.Frames(1);
			Assert.True(child.activeSelf);
		}
		finally
		{
			Console.SetOut(console);
		}

		// dataPath points to a new temporary directory. Two Txtchuang objects each add the same
		// three lines to FileName, so the file holds six lines, with the first three repeated.
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		for (int i = 0; i < 2; i++)
		{
			GameObject writer = GameLevel.Make("Writer");
			writer.AddComponent<Txtchuang>();
			Engine.Load(writer);
		}
		Play.Frames(1);
		string[] lines = File.ReadAllLines(Path.Combine(Application.dataPath, "FileName"));
		Assert.Equal(6, lines.Length);
		Assert.Equal(lines.Take(3), lines.Skip(3));
		Assert.Equal("少时诵诗书", lines[1]);
	}
}

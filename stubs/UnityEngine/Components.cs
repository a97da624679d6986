// Stand-in for Unity's built-in components and assets the game scripts use: plain box physics
// (Collider, CharacterController), Camera, Animator (bools and the state Play set), audio and
// particle play state, Mesh data and skinned meshes. Nothing is drawn or heard. Not Unity (see README).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>Stand-in only: the box's size around the transform's position.</summary>
		public Vector3 size = Vector3.one;

		internal bool Active { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		internal static bool Overlaps(Collider a, Vector3 pa, Collider b, Vector3 pb)
		{
			Vector3 d = pa - pb;
			Vector3 s = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		/// <summary>Moves by motion, never below y 0, and reports the solid colliders it touches.</summary>
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			if (p.y < 0f)
				p.y = 0f;
			transform.position = p;
			isGrounded = p.y <= 0f;
			foreach (GameObject go in Engine.SceneObjects())
				foreach (Collider c in go.components.OfType<Collider>().ToArray())
					if (c != this && c.Active && !c.isTrigger && Overlaps(this, p, c, c.transform.position))
						gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c });
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime;

		public bool IsName(string name) { return state == name; }
	}

	public class Avatar : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	/// <summary>Bools and the state last played; the controller asset is Unity's part.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, bool> bools;
		AnimatorStateInfo current;
		public Avatar avatar;
		public RuntimeAnimatorController runtimeAnimatorController;

		Dictionary<string, bool> Bools { get { return bools ?? (bools = new Dictionary<string, bool>()); } }

		public void SetBool(string name, bool value) { Bools[name] = value; }
		public bool GetBool(string name) { bool v; return Bools.TryGetValue(name, out v) && v; }
		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { current = new AnimatorStateInfo { state = stateName, normalizedTime = normalizedTime }; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return current; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
	}

	public class Shader : Object
	{
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
	}

	public class Mesh : Object
	{
		Vector3[] data = new Vector3[0];
		public int subMeshCount = 1;

		/// <summary>Gets and sets copies, like Unity.</summary>
		public Vector3[] vertices { get { return (Vector3[])data.Clone(); } set { data = (Vector3[])value.Clone(); } }
		public void RecalculateBounds() { }

		/// <summary>Joins the meshes' vertices; without merging, one submesh per instance.</summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			data = combine.SelectMany(ci => ci.mesh.data).ToArray();
			subMeshCount = mergeSubMeshes ? 1 : combine.Length;
		}

		internal Mesh Copy()
		{
			return new Mesh { data = data, subMeshCount = subMeshCount, name = name };
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] Mesh own;

		/// <summary>This filter's own copy of the mesh, made on first use.</summary>
		public Mesh mesh
		{
			get
			{
				if (own == null)
					own = sharedMesh = sharedMesh == null ? new Mesh() : sharedMesh.Copy();
				return own;
			}
			set { own = sharedMesh = value; }
		}
	}

	public class SkinnedMeshRenderer : Component
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public Material[] materials = new Material[0];
		public Material[] sharedMaterials { get { return materials; } }
	}
}

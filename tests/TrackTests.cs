/*
 * Checks the endless track and the objects that follow its curves. A level from Play.Level draws
 * from a pool of 22 track pieces. The Road moves the pieces toward the runner and parks each one
 * it has passed. Each piece's Bending gives it a sine curve, and every follower (coins, food,
 * camera, model, houses, cars) must be offset by that curve. Bend recomputes the offset
 * independently so the tests can compare positions with Near. InPlay, Quad and Bender are shared
 * setup. Most tests advance time with Play.Frames using a step of 0.1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The track, power-up spawns and the curve followers.</summary>
public class TrackTests
{
	static GameObject[] InPlay(GameLevel level)
	{
		// Parked pieces sit at local x 512, so keeping active pieces at x 0 leaves only the ones
		// in play. Sorting by z puts the piece under the camera first.
		return level.road.GetComponent<Road>().GetRoadObj().Where(p => p.activeSelf && p.transform.position.x == 0f).OrderBy(p => p.transform.position.z).ToArray();
	}

	/// <summary>The piece's curve offset at z: peak (sin(2 pi (z - start) / cycle + pi / 2) - 1) in x, y or both.</summary>
	static Vector3 Bend(Bending b, float z)
	{
		float s = b.GetPeak() * Mathf.Sin(2f * Mathf.PI * (z - b.GetStarzero()) / b.GetCycle() + Mathf.PI / 2f) - b.GetPeak();
		// Mode 0 bends x and y (y scaled by 0.618), mode 1 only x, mode 2 only y, and mode 3
		// neither. At z = start, sin(pi / 2) = 1 gives s = 0. Half a cycle later, sin(3 pi / 2) =
		// -1 gives s = -2 * peak.
		int mode = b.GetMyRandom();
		return new Vector3(mode == 0 || mode == 1 ? s : 0f, mode == 0 || mode == 2 ? 0.618f * s : 0f, 0f);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// Compares whole vectors within a distance of 0.002, so bent positions can be checked
		// despite float rounding.
		Assert.True((expected - actual).magnitude < 0.002f, "expected " + expected + " got " + actual);
	}

	[Fact]
	public void TrackLaysThreePiecesMovesThemAndRecyclesThePassedOne()
	{
		GameLevel level = Play.Level();
		// The pool holds 22 pieces. Three are in play, 30 apart, starting with the start piece,
		// and the two after it have difficulty 0.
		Assert.Equal(22, level.road.GetComponent<Road>().GetRoadObj().Length);
		GameObject[] pieces = InPlay(level);
		Assert.Equal(3, pieces.Length);
		Assert.Equal("Start(Clone)", pieces[0].name);
		Assert.Equal(30f, pieces[1].transform.position.z - pieces[0].transform.position.z, 3);
		Assert.Equal(30f, pieces[2].transform.position.z - pieces[1].transform.position.z, 3);
		Assert.All(pieces.Skip(1), p => Assert.Equal(0, p.GetComponent<Bending>().GetDifficulty()));
		RoleSee see = level.view.GetComponent<RoleSee>();
		Assert.Equal(pieces[0], see.GetChannel());

		float z = pieces[0].transform.position.z, distance = level.roleSports.GetRunDistance();
		Play.Frames(30, 0.1f);
		// The pieces, not the runner, move. The start piece has gone back by exactly the distance
		// run.
		Assert.Equal(z - (level.roleSports.GetRunDistance() - distance), pieces[0].transform.position.z, 2);

		// The camera, 4 behind the runner, passes the start piece's end after about 31 metres.
		while (level.roleSports.GetRunDistance() < 33f)
			Play.Frames(1, 0.1f);
		// A passed piece is deactivated and parked at local (512, 0, 0). The other two shift
		// forward and a new piece is laid 30 after the last.
		Assert.False(pieces[0].activeSelf);
		Assert.Equal(new Vector3(512f, 0f, 0f), pieces[0].transform.localPosition);
		GameObject[] now = InPlay(level);
		Assert.Equal(3, now.Length);
		Assert.Equal(pieces[1], now[0]);
		Assert.Equal(pieces[2], now[1]);
		Assert.Equal(30f, now[2].transform.position.z - now[1].transform.position.z, 3);
		Assert.Equal(now[0], see.GetChannel());

		// Recycled children go back to their places: an eaten coin comes down again.
		GameObject coin = pieces[1].GetComponentInChildren<Magnet>().gameObject;
		// The coin is lifted and a pooled power-up is attached, so the recycle can be seen undoing
		// both.
		coin.transform.position += new Vector3(0f, 100f, 0f);
		GameObject score = GameObject.Find("BufferTowScore").GetComponent<BufferNumber>().GetLend();
		score.transform.parent = pieces[1].transform;
		score.transform.position = coin.transform.position;
		score.SetActive(true);
		while (pieces[1].activeSelf)
			Play.Frames(1, 0.1f);
		// Once the piece is parked, no power-up stays under it and the lent one is inactive. The
		// coin is back at its stored local coordinates, level with the piece.
		Assert.Empty(pieces[1].GetComponentsInChildren<BufferMagnetic>(true));
		Assert.False(score.activeSelf);
		Assert.Equal(coin.GetComponent<BeningChild>().GetCoordinates(), coin.transform.localPosition);
		Assert.Equal(0f, coin.transform.position.y - pieces[1].transform.position.y);
	}

	[Fact]
	public void DifficultyFollowsTheDistanceAndPicksTheReplacements()
	{
		GameLevel level = Play.Level();
		RoleSports rs = level.roleSports;
		// 100 still counts as difficulty 0 and 100.5 as 1. The step to 2 comes somewhere between
		// 300 and 400.
		int[] expected = { 0, 0, 1, 1, 2 };
		float[] distances = { 50f, 100f, 100.5f, 300f, 400f };
		for (int i = 0; i < distances.Length; i++)
		{
			rs.runDistance = distances[i];
			Assert.Equal(expected[i], rs.GetDifficultyMy());
		}
		// With 150 run, the piece that replaces the start piece is laid at difficulty 1.
		rs.runDistance = 150f;
		GameObject start = InPlay(level)[0];
		while (start.activeSelf)
			Play.Frames(1, 0.1f);
		Assert.Equal(1, InPlay(level)[2].GetComponent<Bending>().GetDifficulty());
		// With an empty difficulty table, GetDifficultyMy returns 1 here.
		rs.difficultyArray = new int[0];
		Assert.Equal(1, rs.GetDifficultyMy());
	}

	[Fact]
	public void SpawnersPlaceAPooledPowerUpAndSendBackTheOneInTheirSlot()
	{
		GameLevel level = Play.Level();
		GameObject piece = InPlay(level)[1];
		BufferChoose spawner = piece.GetComponentInChildren<BufferChoose>();
		// A piece in play already holds exactly one spawned power-up, placed on its spawner.
		GameObject spawned = piece.GetComponentsInChildren<BufferMagnetic>().Single().gameObject;
		Assert.Equal(spawner.transform.position, spawned.transform.position);
		Assert.True(spawned.activeSelf);

		BufferNumber scores = GameObject.Find("BufferTowScore").GetComponent<BufferNumber>();
		GameObject score = scores.GetLend();
		score.transform.parent = piece.transform;
		score.transform.localPosition = spawner.transform.localPosition;
		score.SetActive(true);
		// The power-up placed on the spawner's slot must be sent back to its pool. With weight 10
		// on the first entry and Divisor 10, the respawn yields the BagB-tagged power-up.
		spawner.BuufProbability = new int[] { 10, 0, 0, 0, 0 };
		spawner.Divisor = 10;
		spawner.SetAnew();
		Play.Frames(1);
		Assert.False(score.activeSelf);
		Assert.Equal(scores.transform, score.transform.parent);
		Assert.Contains(piece.GetComponentsInChildren<BufferMagnetic>(), b => b.tag == "BagB" && b.transform.position == spawner.transform.position);

		// Round robin over the three pooled power-ups.
		Assert.NotEqual(score, scores.GetLend());
		Assert.NotEqual(score, scores.GetLend());
		Assert.Equal(score, scores.GetLend());

		// A piece put back into play spawns again.
		GameObject start = InPlay(level)[0];
		// Recycling the start piece brings a parked piece back as the third one. One frame later
		// it has spawned a power-up on its own spawner.
		while (start.activeSelf)
			Play.Frames(1, 0.1f);
		GameObject joined = InPlay(level)[2];
		Play.Frames(1);
		Assert.Contains(joined.GetComponentsInChildren<BufferMagnetic>(), b => b.transform.position == joined.GetComponentInChildren<BufferChoose>().transform.position);
	}

	[Fact]
	public void FollowersBendByTheirPiecesCurve()
	{
		GameLevel level = Play.Level();
		EffectRole effect = GameLevel.Make("Effect", level.runner).AddComponent<EffectRole>();
		effect.transform.localPosition = new Vector3(0f, 1f, 0f);
		effect.tagetFind = level.view;
		// Forty steps of 0.1 lay enough pieces that the pool covers all four bend modes.
		Play.Frames(40, 0.1f);
		GameObject[] pieces = level.road.GetComponent<Road>().GetRoadObj();
		Assert.Equal(new[] { 0, 1, 2, 3 }, pieces.Select(p => p.GetComponent<Bending>().GetMyRandom()).Distinct().OrderBy(m => m));
		foreach (GameObject piece in pieces.Where(p => p.activeSelf))
		{
			Bending bending = piece.GetComponent<Bending>();
			foreach (Gold gold in piece.GetComponentsInChildren<Gold>())
				Near(gold.transform.parent.position + Bend(bending, gold.transform.parent.position.z), gold.transform.position);
			foreach (Food food in piece.GetComponentsInChildren<Food>())
				Near(food.transform.parent.position + Bend(bending, food.transform.parent.position.z), food.transform.position);
			foreach (FlyBuffer look in piece.GetComponentsInChildren<FlyBuffer>())
				Near(look.transform.parent.position + Bend(bending, look.transform.parent.position.z), look.transform.position);
		}

		Bending under = level.view.GetComponent<RoleSee>().GetChannel().GetComponent<Bending>();
		Vector3 runner = level.runner.transform.position;
		// The camera keeps its own height but takes the runner's x and z plus the curve under the
		// runner. GetPozitionX is the curve's x at z 0.
		Near(new Vector3(runner.x, level.view.transform.position.y, runner.z) + Bend(under, runner.z), level.view.transform.position);
		Assert.Equal(Bend(under, 0f).x, level.view.GetComponent<RoleSee>().GetPozitionX(), 3);
		Near(runner + Bend(under, runner.z), GameObject.FindWithTag("figureFbx").transform.position);
		Near(runner + new Vector3(0f, 1f, 0f) + Bend(under, runner.z), effect.transform.position);
		// The slope is the derivative of Bend's sine: 2 pi * peak / cycle * cos(...). It goes into
		// x for modes 0 and 1 and, scaled by 0.618, into y for modes 0 and 2. Mode 3 stays flat,
		// and the camera looks along the normalized tangent.
		float slope = under.GetMyRandom() == 3 ? 0f : 2f * Mathf.PI * under.GetPeak() / under.GetCycle() * Mathf.Cos(2f * Mathf.PI * (runner.z - under.GetStarzero()) / under.GetCycle() + Mathf.PI / 2f);
		Vector3 tangent = new Vector3(under.GetMyRandom() < 2 ? slope : 0f, under.GetMyRandom() % 2 == 0 && under.GetMyRandom() < 3 ? 0.618f * slope : 0f, 1f).normalized;
		Near(tangent, level.view.transform.rotation * Vector3.forward);

		// Touching "hudie" launches flying gold. Each piece is bent by its own channel piece, not
		// by the one under the camera.
		Play.Touch(level, "hudie");
		Play.Frames(2);
		foreach (GoldFly look in level.flyGold.GetComponentsInChildren<GoldFly>())
			Near(look.transform.parent.position + Bend(look.channel.GetComponent<Bending>(), look.transform.parent.position.z), look.transform.position);
	}

	static Mesh Quad()
	{
		// Four vertices spanning z -2 to 2 and y 0 to 1, so bending along z shows up at each
		// corner.
		return new Mesh { vertices = new[] { new Vector3(-1f, 0f, -2f), new Vector3(1f, 0f, -2f), new Vector3(-1f, 1f, 2f), new Vector3(1f, 1f, 2f) } };
	}

	static T Bender<T>(GameObject parent, Vector3 local) where T : MonoBehaviour
	{
		GameObject go = GameLevel.Make(typeof(T).Name, parent);
		// The object stays inactive so the test can set the component's fields before activating
		// it.
		go.SetActive(false);
		go.transform.localPosition = local;
		go.AddComponent<MeshFilter>().sharedMesh = Quad();
		return go.AddComponent<T>();
	}

	[Fact]
	public void HousesAndObstaclesBendTheirMeshesAndMoveWhenInRange()
	{
		GameLevel level = Play.Level();
		GameObject piece = InPlay(level)[1];
		Bending bending = piece.GetComponent<Bending>();
		House right = Bender<House>(piece, new Vector3(3f, 0f, 5f));
		House left = Bender<House>(piece, new Vector3(-3f, 0f, 5f));
		left.choose = House.LeftRightHouse.Left;
		GameObject cars = GameLevel.Make("Cars", piece);
		CarFather group = cars.AddComponent<CarFather>();
		group.Range = 1000f;
		ObstaclesMove car = Bender<ObstaclesMove>(piece, new Vector3(0f, 0f, 10f));
		car.Target = cars.transform;
		right.gameObject.SetActive(true);
		left.gameObject.SetActive(true);
		car.gameObject.SetActive(true);
		Vector3[] flat = Quad().vertices;
		Vector3[] bent = right.GetComponent<MeshFilter>().mesh.vertices;
		for (int i = 0; i < flat.Length; i++)
		{
			// The right house bends each vertex by the curve at its world z. The left one uses the
			// curve at the mirrored z, -z plus the house's z, and negates x.
			Vector3 offset = Bend(bending, flat[i].z + right.transform.position.z);
			Near(flat[i] + offset, bent[i]);
			Vector3 mirrored = Bend(bending, -flat[i].z + left.transform.position.z);
			Near(flat[i] + new Vector3(-mirrored.x, mirrored.y, 0f), left.GetComponent<MeshFilter>().mesh.vertices[i]);
		}
		Assert.Equal(4, Quad().vertices.Length);

		float carZ = car.transform.localPosition.z;
		Play.Frames(60);
		// With the group's range at 1000 the car moves 2.5 back in 60 frames and keeps its bent
		// mesh. A negative range stops it.
		Assert.Equal(carZ - 2.5f, car.transform.localPosition.z, 2);
		Vector3[] moved = car.GetComponent<MeshFilter>().mesh.vertices;
		Vector3 expected = flat[0] + Bend(bending, flat[0].z + car.transform.position.z);
		Assert.Equal(expected.x, moved[0].x, 1);
		group.Range = -1000f;
		carZ = car.transform.localPosition.z;
		Play.Frames(10);
		Assert.Equal(carZ, car.transform.localPosition.z);
	}

	[Fact]
	public void CarriagesAndMovingObstaclesFollowTheCamera()
	{
		GameLevel level = Play.Level();
		GameObject piece = InPlay(level)[0];
		Bending bending = piece.GetComponent<Bending>();
		Carriage carriage = Bender<Carriage>(piece, new Vector3(0f, 0f, 10f));
		carriage.channel = piece;
		Obstacles_move_ train = Bender<Obstacles_move_>(piece, new Vector3(1.5f, 0f, 6f));
		train.channel = piece;
		carriage.gameObject.SetActive(true);
		train.gameObject.SetActive(true);
		// 22.9 in the world, within 30 of the camera, on a piece at 26.9.
		GameObject next = InPlay(level)[1];
		Obstacles_move_ nextTrain = Bender<Obstacles_move_>(next, new Vector3(0f, 0f, -4f));
		nextTrain.channel = next;
		nextTrain.gameObject.SetActive(true);
		GameObject ahead = GameLevel.Make("Ahead");
		ahead.transform.position = new Vector3(0f, 0f, 10f);
		ahead.SetActive(true);
		Obstacles_move mover = ahead.AddComponent<Obstacles_move>();
		mover.cameraTransform = level.camera.transform;
		global::Terrain ground = GameLevel.Make("Ground").AddComponent<global::Terrain>();
		ground.transform.position = new Vector3(0f, 0f, -10f);
		ground.gameObject.SetActive(true);
		ground.cameatransform = level.camera.transform;

		float trainZ = train.transform.localPosition.z;
		Play.Frames(2);
		Vector3[] flat = Quad().vertices;
		float peak = bending.GetPeak(), cycle = bending.GetCycle();
		int mode = bending.GetMyRandom();
		// The carriage uses a different curve from Bend: no pi / 2 phase, + peak instead of -
		// peak, and y unscaled. Its argument adds the vertex z, the piece's z and the carriage's
		// world z.
		float s = peak * Mathf.Sin(2f * Mathf.PI * (flat[0].z + piece.transform.position.z + carriage.transform.position.z) / cycle) + peak;
		Vector3 carOffset = new Vector3(mode < 2 ? s : 0f, mode == 0 || mode == 2 ? s : 0f, 0f);
		Near(flat[0] + carOffset, carriage.GetComponent<MeshFilter>().mesh.vertices[0]);
		// Both trains move forward along their pieces, including the one on the next piece, which
		// is within range of the camera.
		Assert.True(train.transform.localPosition.z > trainZ);
		Assert.True(nextTrain.transform.localPosition.z > -4f);
		// The ground, placed at -10 behind the camera, is moved to z 30 within two frames.
		Assert.Equal(30f, ground.transform.position.z);

		Play.Frames(60);
		// The mover falls back 5 per 60 frames. After 62 frames it is at 10 - 62 * 5 / 60.
		Assert.Equal(10f - 62 * 5f / 60f, ahead.transform.position.z, 2);
		// Once the camera (z -4) is 6 past it, it jumps back by its starting z, 10.
		int jumps = 0;
		for (int i = 0; i < 60 * 3; i++)
		{
			float before = ahead.transform.position.z;
			Play.Frames(1);
			if (ahead.transform.position.z > before)
			{
				jumps++;
				Assert.InRange(before, -10.1f, -9.99f);
				// After the jump it has gone 10 forward, less one frame's 5 / 60. In 180 frames
				// this happens exactly once.
				Assert.Equal(before + 10f - 5f / 60f, ahead.transform.position.z, 3);
			}
		}
		Assert.Equal(1, jumps);
	}
}

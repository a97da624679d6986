/*
 * Builds a pool of 22 road pieces and keeps three of them active. A piece the camera has passed is
 * swapped for one whose difficulty fits the character's current range. Start draws seven distinct
 * prefabs from each of three pools, puts the start piece at index 0, instantiates all of them
 * under this object and parks them at local x 512. RoleSee reads the instance array through
 * GetRoadObj.
 */
using UnityEngine;

public class Road : MonoBehaviour {
	public GameObject nadu_star;

	public GameObject[] nandu_0;

	private int[] nandu_0_int;

	public GameObject[] nandu_1;

	private int[] nandu_1_int;

	public GameObject[] nandu_2;

	private int[] nandu_2_int;

	/// <summary>
	/// 所有的 可替换的赛道预制的数组
	/// </summary>
	public GameObject[] roadPrefab;
	
	private GameObject[] roadObj;
	
	private GameObject mainCamera;

	const byte OBJLENGTH = 24;
	/*如果每个轨道的高度不一样了那么该值就会发生变化*/
	const float POSITION_Y = 0;
	
	const byte five = 13;

	const byte zero = 0;

	const byte forty = 72;

	private GameObject role;

	private int difficultyCoefficient;
	
	/// <summary>
	/// Number of pieces active at once, which is also the length of inPlay.
	/// </summary>
	private int unlock = 3;
	
	/// <summary>
	/// Indices into roadObj of the active pieces; a value of −1 marks an empty slot, so any pick
	/// counts as new.
	/// </summary>
	private int[] inPlay;
	
	private bool isNew;

	private float location=-3f;

	/// <summary>
	/// True if pick already appears at an index other than the given one, used to reject repeated picks.
	/// </summary>
	private bool mynandu_0(int pick,int index){
		bool repeated = false;

		for(int i=0;i<nandu_0_int.Length;i++){
			if(nandu_0_int[i] == pick&&index!=i) repeated = true ;
		}
		return repeated;
	}
	private bool mynandu_1(int pick,int index){
		bool repeated = false;
		
		for(int i=0;i<nandu_1_int.Length;i++){
			if(nandu_1_int[i] == pick&&index!=i) repeated = true ;
		}
		return repeated;
	}
	private bool mynandu_2(int pick,int index){
		bool repeated = false;
		
		for(int i=0;i<nandu_2_int.Length;i++){
			if(nandu_2_int[i] == pick&&index!=i) repeated = true ;
		}
		return repeated;
	}
	void Start(){


		nandu_0_int = new int[7];
		for(int i=0; i<nandu_0_int.Length ; i++) nandu_0_int[i] = -1;

		nandu_1_int = new int[7];
		for(int i=0; i<nandu_1_int.Length ; i++) nandu_1_int[i] = -1;

		nandu_2_int = new int[7];
		for(int i=0; i<nandu_2_int.Length ; i++) nandu_2_int[i] = -1;

		// Each pool must hold at least seven prefabs, or the retry loops cannot find seven
		// distinct indices and never end. Slots not yet filled still hold −1, which never equals a
		// pick.
		for (int i=0; i<7; i++) {
			if(i==0){
				nandu_0_int[i] = Random.Range (0, nandu_0.Length);
				nandu_1_int[i] = Random.Range (0, nandu_1.Length);
				nandu_2_int[i] = Random.Range (0, nandu_2.Length);
			}else{
				do {
					nandu_0_int[i] = Random.Range (0, nandu_0.Length);
				}while(mynandu_0(nandu_0_int[i],i));

				do {
					nandu_1_int[i] = Random.Range (0, nandu_1.Length);
				}while(mynandu_1(nandu_1_int[i],i));

				do {
					nandu_2_int[i] = Random.Range (0, nandu_2.Length);
				}while(mynandu_2(nandu_2_int[i],i));
			}
		}

		// In this layout index 0 is the start piece, 1–7 come from the first pool, 8–14 from the
		// second and 15–21 from the third.
		roadPrefab = new GameObject[7 * 3 + 1];

		for (int i=0; i<roadPrefab.Length; i++) {
			if(i==0){
				roadPrefab[0] = nadu_star;
			}else if(i < 8){
				roadPrefab[i] = nandu_0[nandu_0_int[i-1]];
			}else if(i < 15){
				roadPrefab[i] = nandu_1[nandu_1_int[i-8]];
			}else if(i < 22){
				roadPrefab[i] = nandu_2[nandu_2_int[i-15]];
			}
		}

		mainCamera = GameObject.Find ("Main Camera");
		
		roadObj = new GameObject[roadPrefab.Length];

		inPlay = new int[unlock];
		
		role = GameObject.FindWithTag ("protagonist");

		difficultyCoefficient = role.GetComponent<RoleSports>().GetDifficultyMy();

		for(int i=0;i<inPlay.Length;i++){
			inPlay[i]=-1;
		}
		for (int i=0; i<roadPrefab.Length; i++) {
			roadObj[i] = Instantiate (roadPrefab[i], new Vector3 (0, POSITION_Y, 0), Quaternion.identity) as GameObject;
			roadObj[i].transform.parent = transform;
			roadObj[i].transform.localPosition = new Vector3(512,0, 0);
		}


		
		// A pick is accepted only if it differs from every entry of inPlay and its Bending
		// difficulty lies between MinMax[difficultyCoefficient].x and .y inclusive. At least one
		// unused piece must match, or the loop never finishes.
		for(int i=0;i<unlock;i++){
			int pick ;
			do{
				pick = Random.Range(0,roadObj.Length);
				int count=0;
				foreach(int placed in inPlay){
					if(placed!=pick){
						count++;
					}
					if(count==inPlay.Length){isNew=true;}else{isNew=false;} //判断重复 两个轨道不能一样
				}
			}while(pick==0 || !isNew || !(roadObj[pick].GetComponent<Bending>().GetDifficulty()<=role.GetComponent<RoleSports>().MinMax[difficultyCoefficient].y) || !(roadObj[pick].GetComponent<Bending>().GetDifficulty()>=role.GetComponent<RoleSports>().MinMax[difficultyCoefficient].x));
			// The first slot always holds the start piece, overriding the random pick. Pieces are
			// laid end to end: with a start-piece cycle of 100 and a next cycle of 80, they sit at
			// z −3, 97 and 177.
			if(i == 0) pick = 0;
			inPlay[i]=pick ;
			roadObj[pick].SetActive(true);
			roadObj[pick].gameObject.transform.position = new Vector3 (0, 0, location);
			location += roadObj[pick].GetComponent<Bending>().GetCycle() ;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0) {
			for(int i=0;i<inPlay.Length;i++){
				// A piece is retired once the camera is past its far end, which is its z plus its
				// cycle.
				if(mainCamera.transform.position.z > roadObj[inPlay[i]].transform.position.z + roadObj[inPlay[i]].GetComponent<Bending>().GetCycle() ){
					difficultyCoefficient = role.GetComponent<RoleSports>().GetDifficultyMy();
					isNew=false;
					int pick ;
					do{
						// The range starts at 1, so the start piece is never chosen again.
						pick = Random.Range(1,roadObj.Length);
						int count=0;
						foreach(int placed in inPlay){
							if(placed!=pick){
								count++;
							}
							if(count==inPlay.Length){isNew=true;}else{isNew=false;} //判断重复 两个轨道不能一样
						}
					}while( !isNew || !(roadObj[pick].GetComponent<Bending>().GetDifficulty()<=role.GetComponent<RoleSports>().MinMax[difficultyCoefficient].y) || !(roadObj[pick].GetComponent<Bending>().GetDifficulty()>=role.GetComponent<RoleSports>().MinMax[difficultyCoefficient].x));
					// Children move back to their stored coordinates relative to the piece. Tagged
					// children have their rotation cleared, and the listed collectible tags are
					// reset through BufferMagnetic.
					foreach(Transform tran in roadObj[inPlay[i]].transform)
					{
						tran.transform.position = tran.GetComponent<BeningChild>().GetCoordinates() + roadObj[inPlay[i]].transform.position;
						if(tran.tag!="Untagged"){
							tran.transform.rotation = Quaternion.identity;
						}
						if(tran.tag == "suctionGold" || tran.tag == "hudie" || tran.tag == "BagB" || tran.tag == "BagJ" || tran.tag == "TowScore" ) tran.gameObject.GetComponent<BufferMagnetic>().MyReset();
					}
					roadObj[inPlay[i]].transform.localPosition = new Vector3(512,0,0);
					roadObj[inPlay[i]].SetActive(false);
					inPlay[i]=pick;
					roadObj[pick].SetActive (true);
					// The piece is placed at x 300, which RoleSee's GetMyObj skips because it only
					// accepts x exactly 0.
					roadObj[pick].transform.position = new Vector3 (300, 0, 1000);
			}
			}
		}
	}
	public GameObject[] GetRoadObj(){
		return roadObj;
	}
}

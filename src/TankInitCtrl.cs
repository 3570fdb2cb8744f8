/*
 * Sets up one tank battle: Awake instantiates the startup prefabs, caches the tank, shell and
 * character groups, and subscribes to the rebuild and guidance events; Start loads the
 * configuration tables and then creates the map and camera entities. Spawning runs in coroutines.
 * waitInitAi creates the player tank, waits a few frames, then, outside guidance, starts InitAi,
 * which releases AI tanks kind by kind, 1.5 seconds apart. Every tank is built by
 * setEntityComponent, which reads the tables Config loaded, so Config has to run before any spawn.
 * During guidance the AI waves wait until GuidanceTank sees the tutorial finish.
 */
using Entitas;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TankInitCtrl : MonoBehaviour
{

	/// <summary>
	/// Each prefab is instantiated once in Awake, in array order, before the entity groups are
	/// fetched.
	/// </summary>
	public GameObject[] initGames;

	/// <summary>
	/// Key for the lock-CD and reload tables in Config; those two rows set the lock timer and bag
	/// count CD of every tank spawned here.
	/// </summary>
	public int num;

	/// <summary>
	/// Player spawn points when tankScenes is 1. One point is drawn with Random.Range(0, Length);
	/// the int upper bound is exclusive, so each of the eight entries can be picked. Every point
	/// lies at y = 0.
	/// </summary>
	private Vector3[] tankScenes1Pos = new Vector3[] { new Vector3(-38, 0, 36), new Vector3(38, 0, 36), new Vector3(0, 0, -34),new Vector3(0,0,34), new Vector3(35,0,0),new Vector3(-35,0,0),new Vector3(38,0,-36), new Vector3(-38, 0, -36)  };

	/// <summary>
	/// Player spawn points for tankScenes 2: four outer corners at ±41.5 and four inner points at
	/// ±20.
	/// </summary>
	private Vector3[] tankScenes2Pos = new Vector3[] { new Vector3(-41.5f, 0, 41.5f), new Vector3(-41.5f, 0, -41.5f), new Vector3(41.5f, 0, 41.5f), new Vector3(41.5f, 0, -41.5f), new Vector3(20, 0, 20),new Vector3(20,0,-20),new Vector3(-20,0,-20),
	new Vector3(-20,0,20)};

	/// <summary>
	/// Player spawn points for tankScenes 3: four near the centre at ±10 and four at distance 45
	/// along the axes.
	/// </summary>
	private Vector3[] tankScenes3Pos = new Vector3[] { new Vector3(-10,0,10), new Vector3(-10,0,-10), new Vector3(10,0,10), new Vector3(10,0,-10), new Vector3(45,0,0),new Vector3(-45,0,0),
	new Vector3(0,0,-45),new Vector3(0,0,45)};

	/// <summary>
	/// Player spawn points for tankScenes 4. Only four entries, so each is drawn with probability
	/// one in four.
	/// </summary>
	private Vector3[] tankScenes4Pos = new Vector3[] { new Vector3(-41.57f, 0, -34.34f),new Vector3(41.57f, 0, -34.34f), new Vector3(-41.57f, 0, 34.34f), new Vector3(41.57f, 0, 34.34f)};

	#region Sigleton

	/// <summary>
	/// Static row chosen in Config from the mode name and player level; its aiConfig field names
	/// the aiConfig row whose AI_n counts drive InitAi.
	/// </summary>
	public static AIInitConfigure aIInitConfigure;
	/// <summary>
	/// Supplies lockCD, parsed into each tank's TankLockTimer.
	/// </summary>
	private LockCDConfigure lockCDconfig;
	/// <summary>
	/// Supplies time, parsed into each tank's BagCountCD.
	/// </summary>
	private ReLoadConfigure bagCountCD;
	/// <summary>
	/// Holds AI_1 to AI_30 as strings; each one is the number of tanks of that kind that InitAi
	/// spawns.
	/// </summary>
	private AIConfigure aiConfig;
	/// <summary>
	/// Refilled for every AI tank; its RangeName and Country become that tank's name and flag.
	/// </summary>
	private NameConfigure nameComfig;

	#endregion

	private Contexts Ctx;

	/// <summary>
	/// Set in the Inspector and used only as the lookup key in Config, through ToString(). The
	/// spawn branches test GlobalPersistanceData.CurrentGameMode instead.
	/// </summary>
	public GlobalPersistanceData.GameMode gameModle;

	/// <summary>
	/// Running AI counter passed to AddAIConfigure and incremented after each AI tank, so AI tanks
	/// get 1, 2, 3… in creation order. rebuildTank does not reset it.
	/// </summary>
	private int index = 1;
	/// <summary>
	/// Sum of all thirty AI_n counts, computed at the start of InitAi and copied into every AI
	/// tank's configure component.
	/// </summary>
	private int aiCount;

	/// <summary>
	/// Built in InitAi; the same instance serves every 1.5 s wait there.
	/// </summary>
	private WaitForSeconds waitForSeconds;
	private IGroup<GameEntity> tanks;
	private IGroup<GameEntity> shells;
	private IGroup<GameEntity> tankcharacter;

	/// <summary>
	/// Passed as both extents to RangomPosition.getRandomPosition for MidLevel spawns, in place of
	/// GlobalPersistanceData.xlength and ylength.
	/// </summary>
	float battleValue = 380;

	/// <summary>
	/// Runs before Start, so the startup prefabs exist and the event listeners are in place before
	/// any configuration is read or any tank is spawned.
	/// </summary>
	void Awake()
	{

		for (int i = 0; i < initGames.Length; i++)
		{
			Instantiate(initGames[i]);
		}

		//取出所有坦克
		tanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
        //取出所有炮弹
		shells = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Shell));

		// Character entities are the controllers that setEntityComponent pairs with each tank.
		// Together with the tank and shell groups, this group is what cleanGameObject marks for
		// destruction.
		tankcharacter = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Character));

		// Both handlers are removed in OnDestroy, so these events reach this instance only while
		// it exists.
		GameEvent.evtGameRebuildTank.AddListener(rebuildTank);
		GameEvent.evtGameGuidance.AddListener(GuidanceTank);

	}

	/// <summary>
	/// Order matters. Config fills the tables that setEntityComponent dereferences, and only then
	/// does init start the spawn coroutine. TestCtrl.init runs only when no instance exists yet, so
	/// the flag writes above affect only an instance that was already present.
	/// </summary>
	void Start()
	{
		if (TestCtrl.instance != null) {
			TestCtrl.instance.ai移动 = true;
			TestCtrl.instance.ai移动 = true;
		}
		GameCtrl.init();
		Config();

        init();

		if (TestCtrl.instance == null) {
			TestCtrl.init ();
		}
    }

	void Update () {
		
	}

	/// <summary>
	/// Unsubscribes the two handlers added in Awake so the events no longer call into a destroyed
	/// component.
	/// </summary>
	void OnDestroy(){
		GameEvent.evtGameRebuildTank.RemoveListener (rebuildTank);
		GameEvent.evtGameGuidance.RemoveListener(GuidanceTank);
	}

	/// <summary>
	/// Each call starts another waitInitAi and adds one more map entity and one more camera entity;
	/// calling it twice spawns a second player tank and a second set of AI waves.
	/// </summary>
	[ContextMenu("init")]
	void init()
	{
		Ctx = Contexts.sharedInstance;
		StartCoroutine(waitInitAi());

		//下一局地图
		GameEntity mapEntity = Ctx.game.CreateEntity();
		// Picks the next map number. MidLevel always gets 2 and Christmas mode gets 4. Otherwise
		// Random.Range(1, 1000) yields 1..999, and %3 + 1 maps that to 1..3, with 333 draws for
		// each value; for example, 998 % 3 = 2, giving map 3.
		mapEntity.isNextMap = true;
		int mapCount;
		if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
		{
			mapCount = 2;
		}
		else
		{
			if (!MainMenuUICtrl.isChristmasModle)
			{
				mapCount = UnityEngine.Random.Range(1, 1000) % 3 + 1;
			}
			else
			{
				mapCount = 4;
			}
			Debug.Log (EazyToRead.randomScene);
		}

		mapEntity.AddNum(mapCount);

		//创建照相机对象
		GameEntity cameraEntity = Ctx.game.CreateEntity();
		cameraEntity.isCamera = true;
		// The camera starts at the configured minimum distance, parsed from a string; a
		// non-numeric minValue makes float.Parse throw here.
		cameraEntity.ReplaceCameraDistance(float.Parse(MyInfoData.getCameraConfigure().minValue), 0);
		cameraEntity.ReplaceCameraPositionChangeValue(0);

	}

	/// <summary>
	/// Loads the four rows used while spawning. aIInitConfigure has to be read before aiConfig,
	/// because its aiConfig field is the key for the last lookup.
	/// </summary>
	void Config()
	{
		lockCDconfig = MyInfoData.getLockCDConfigure(num);
		bagCountCD = MyInfoData.getReLoadConfigure(num);
		aIInitConfigure = MyInfoData.getAIInitConfigure(gameModle.ToString(), PlayerInfoSystem.playerLevel.Value);
		aiConfig = MyInfoData.getAIConfigure(aIInitConfigure.aiConfig);
    }


	/// <summary>
	/// Creates the player tank and then, unless guidance is on, starts the AI waves and shows the
	/// health UI. rebuildTank starts it again.
	/// </summary>
	IEnumerator waitInitAi()
	{
		// Unity treats a yielded int like null, so this waits one frame rather than five seconds.
		// Together with the next line, the tank entity is created two frames after the coroutine
		// starts.
		yield return 5;

		yield return null;

		GameEntity tankEntity = Ctx.game.CreateEntity();

		//自己坦克名
		string name = "tank" + GlobalPersistanceData.MyCurrentTankID.Value / 1000;

		MyLog.DebugLog(EazyToRead.creatTank, MyLog.LogColor.blue);

		// The player always gets ID 1. MidLevel spawns at a random point within battleValue,
		// guidance uses a fixed tutorial point, and other modes draw from the table for the
		// current tankScenes. Any other tankScenes value falls back to (0, 0, 20).
		if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
		{
			setEntityComponent(tankEntity, 1, name, RangomPosition.getRandomPosition (battleValue, battleValue, 2.5f,5f), false, string.Empty);
		}
		else
		{
			if (GlobalPersistanceData.isGuidance)
			{
				setEntityComponent(tankEntity, 1, name, GuidanceSettingDate.tankPos, false, string.Empty);

			}
			else
			{				
				Vector3 pos = Vector3.zero;

				switch (GlobalPersistanceData.Instance.tankScenes)
				{
					case 1:
						pos = tankScenes1Pos[UnityEngine.Random.Range(0, tankScenes1Pos.Length)];break;
					case 2:
						pos = tankScenes2Pos[UnityEngine.Random.Range(0, tankScenes2Pos.Length)]; break;
					case 3:
						pos = tankScenes3Pos[UnityEngine.Random.Range(0, tankScenes3Pos.Length)]; break;
					case 4:
						pos = tankScenes4Pos[UnityEngine.Random.Range(0, tankScenes4Pos.Length)]; break;
					default:
						pos = new Vector3(0, 0, 20); break;
				}

				setEntityComponent(tankEntity, 1, name, pos, false, string.Empty);
			}
		}

		// Four more frames pass before the AI waves start and the health UI is shown.
		yield return null;
		yield return null;
		yield return null;
		yield return null;

		// In guidance the waves are not started here; GuidanceTank starts them when it receives
		// OnGuidFinish.
		if (!GlobalPersistanceData.isGuidance)
		{
			StartCoroutine(InitAi());
		}

		GameEvent.evtGameHealthUI.Invoke(true);

	}

	/// <summary>
	/// Spawns AI tanks one kind at a time, AI_1 through AI_30 in order. Each tank is preceded by a
	/// 1.5 s wait, and kind k numbers its tanks k*100 + i; for example, the second AI_3 tank gets
	/// ID 301. IDs stay inside their kind's hundred only while that kind's count is below 100.
	/// </summary>
	IEnumerator InitAi()
	{
		waitForSeconds = new WaitForSeconds(1.5f);

		MyLog.DebugLog(EazyToRead.creatAiTank, MyLog.LogColor.blue);

		try
		{
			// Sums the counts for AIConfigure; the order of the terms does not change the total.
			// If any field fails to parse, the catch logs an empty line and aiCount keeps its
			// earlier value, which is 0 on the first run. The loop that reads that field then
			// throws, which ends this coroutine.
			aiCount = int.Parse(aiConfig.AI_1) + int.Parse(aiConfig.AI_2) + int.Parse(aiConfig.AI_3) + int.Parse(aiConfig.AI_4) + int.Parse(aiConfig.AI_5) + int.Parse(aiConfig.AI_6) + int.Parse(aiConfig.AI_7) +
				 int.Parse(aiConfig.AI_8) + int.Parse(aiConfig.AI_9) + int.Parse(aiConfig.AI_10) + int.Parse(aiConfig.AI_11) + int.Parse(aiConfig.AI_12) + int.Parse(aiConfig.AI_13) + int.Parse(aiConfig.AI_14) + int.Parse(aiConfig.AI_15)
				 + int.Parse(aiConfig.AI_21) + int.Parse(aiConfig.AI_22) + int.Parse(aiConfig.AI_23) + int.Parse(aiConfig.AI_24) + int.Parse(aiConfig.AI_25) + int.Parse(aiConfig.AI_26) + int.Parse(aiConfig.AI_27) + int.Parse(aiConfig.AI_28) + int.Parse(aiConfig.AI_29) + int.Parse(aiConfig.AI_30)
				 + int.Parse(aiConfig.AI_16) + int.Parse(aiConfig.AI_17) + int.Parse(aiConfig.AI_18) + int.Parse(aiConfig.AI_19) + int.Parse(aiConfig.AI_20);
			
		}
		catch (Exception)
		{
			Debug.Log(string.Empty);
		}
		

		#region
		// int.Parse runs again on every loop test. A count of 0 skips the kind without any wait,
		// and the next kind starts only after every tank of this kind has been created.
		for (int i = 0; i < int.Parse(aiConfig.AI_1); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			// MidLevel places AI tanks within battleValue × battleValue; other modes use the map
			// size held in GlobalPersistanceData.
			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 100 + i, MyInfoData.getAIInfoConfigure("AI_1").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_1");

			}
			else
			{
				setEntityComponent(ai, 100 + i, MyInfoData.getAIInfoConfigure("AI_1").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_1");
			}

		}


		// Same pattern for AI_2, with IDs starting at 200.
		for (int i = 0; i < int.Parse(aiConfig.AI_2); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 200 + i, MyInfoData.getAIInfoConfigure("AI_2").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_2");

			}
			else
			{
				setEntityComponent(ai, 200 + i, MyInfoData.getAIInfoConfigure("AI_2").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_2");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_3); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 300 + i, MyInfoData.getAIInfoConfigure("AI_3").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_3");

			}
			else
			{
				setEntityComponent(ai, 300 + i, MyInfoData.getAIInfoConfigure("AI_3").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_3");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_4); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 400 + i, MyInfoData.getAIInfoConfigure("AI_4").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_4");

			}
			else
			{
				setEntityComponent(ai, 400 + i, MyInfoData.getAIInfoConfigure("AI_4").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_4");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_5); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 500 + i, MyInfoData.getAIInfoConfigure("AI_5").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_5");

			}
			else
			{
				setEntityComponent(ai, 500 + i, MyInfoData.getAIInfoConfigure("AI_5").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_5");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_6); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 600 + i, MyInfoData.getAIInfoConfigure("AI_6").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_6");

			}
			else
			{
				setEntityComponent(ai, 600 + i, MyInfoData.getAIInfoConfigure("AI_6").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_6");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_7); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 700 + i, MyInfoData.getAIInfoConfigure("AI_7").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_7");

			}
			else
			{
				setEntityComponent(ai, 700 + i, MyInfoData.getAIInfoConfigure("AI_7").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_7");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_8); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 800 + i, MyInfoData.getAIInfoConfigure("AI_8").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_8");

			}
			else
			{
				setEntityComponent(ai, 800 + i, MyInfoData.getAIInfoConfigure("AI_8").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_8");
			}
		}


		for (int i = 0; i < int.Parse(aiConfig.AI_9); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 900 + i, MyInfoData.getAIInfoConfigure("AI_9").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_9");

			}
			else
			{
				setEntityComponent(ai, 900 + i, MyInfoData.getAIInfoConfigure("AI_9").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_9");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_10); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1000 + i, MyInfoData.getAIInfoConfigure("AI_10").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_10");

			}
			else
			{
				setEntityComponent(ai, 1000 + i, MyInfoData.getAIInfoConfigure("AI_10").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_10");
			}

		}

		// Same pattern for AI_11, with IDs starting at 1100.
		for (int i = 0; i < int.Parse(aiConfig.AI_11); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1100 + i, MyInfoData.getAIInfoConfigure("AI_11").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_11");

			}
			else
			{
				setEntityComponent(ai, 1100 + i, MyInfoData.getAIInfoConfigure("AI_11").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_11");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_12); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1200 + i, MyInfoData.getAIInfoConfigure("AI_12").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_12");

			}
			else
			{
				setEntityComponent(ai, 1200 + i, MyInfoData.getAIInfoConfigure("AI_12").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_12");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_13); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1300 + i, MyInfoData.getAIInfoConfigure("AI_13").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_13");

			}
			else
			{
				setEntityComponent(ai, 1300 + i, MyInfoData.getAIInfoConfigure("AI_13").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_13");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_14); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1400 + i, MyInfoData.getAIInfoConfigure("AI_14").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_14");

			}
			else
			{
				setEntityComponent(ai, 1400 + i, MyInfoData.getAIInfoConfigure("AI_14").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_14");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_15); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1500 + i, MyInfoData.getAIInfoConfigure("AI_15").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_15");

			}
			else
			{
				setEntityComponent(ai, 1500 + i, MyInfoData.getAIInfoConfigure("AI_15").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_15");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_16); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1600 + i, MyInfoData.getAIInfoConfigure("AI_16").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_16");

			}
			else
			{
				setEntityComponent(ai, 1600 + i, MyInfoData.getAIInfoConfigure("AI_16").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_16");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_17); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1700 + i, MyInfoData.getAIInfoConfigure("AI_17").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_17");

			}
			else
			{
				setEntityComponent(ai, 1700 + i, MyInfoData.getAIInfoConfigure("AI_17").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_17");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_18); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1800 + i, MyInfoData.getAIInfoConfigure("AI_18").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_18");

			}
			else
			{
				setEntityComponent(ai, 1800 + i, MyInfoData.getAIInfoConfigure("AI_18").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_18");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_19); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 1900 + i, MyInfoData.getAIInfoConfigure("AI_19").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_19");

			}
			else
			{
				setEntityComponent(ai, 1900 + i, MyInfoData.getAIInfoConfigure("AI_19").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_19");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_20); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2000 + i, MyInfoData.getAIInfoConfigure("AI_20").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_20");

			}
			else
			{
				setEntityComponent(ai, 2000 + i, MyInfoData.getAIInfoConfigure("AI_20").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_20");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_21); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2100 + i, MyInfoData.getAIInfoConfigure("AI_21").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_21");

			}
			else
			{
				setEntityComponent(ai, 2100 + i, MyInfoData.getAIInfoConfigure("AI_21").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_21");
			}
		}


		for (int i = 0; i < int.Parse(aiConfig.AI_22); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2200 + i, MyInfoData.getAIInfoConfigure("AI_22").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_22");

			}
			else
			{
				// Outside MidLevel, this kind draws its position from a fixed 80 × 80 extent
				// instead of xlength and ylength.
				setEntityComponent(ai, 2200 + i, MyInfoData.getAIInfoConfigure("AI_22").tankPrefab, RangomPosition.getRandomPosition(80, 80, 2.5f, 5f), true, "AI_22");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_23); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2300 + i, MyInfoData.getAIInfoConfigure("AI_23").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_23");

			}
			else
			{
				setEntityComponent(ai, 2300 + i, MyInfoData.getAIInfoConfigure("AI_23").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_23");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_24); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2400 + i, MyInfoData.getAIInfoConfigure("AI_24").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_24");

			}
			else
			{
				setEntityComponent(ai, 2400 + i, MyInfoData.getAIInfoConfigure("AI_24").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_24");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_25); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2500 + i, MyInfoData.getAIInfoConfigure("AI_25").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_25");

			}
			else
			{
				setEntityComponent(ai, 2500 + i, MyInfoData.getAIInfoConfigure("AI_25").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_25");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_26); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2600 + i, MyInfoData.getAIInfoConfigure("AI_26").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_26");

			}
			else
			{
				setEntityComponent(ai, 2600 + i, MyInfoData.getAIInfoConfigure("AI_26").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_26");
			}

		}

		for (int i = 0; i < int.Parse(aiConfig.AI_27); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2700 + i, MyInfoData.getAIInfoConfigure("AI_27").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_27");

			}
			else
			{
				setEntityComponent(ai, 2700 + i, MyInfoData.getAIInfoConfigure("AI_27").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_27");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_28); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2800 + i, MyInfoData.getAIInfoConfigure("AI_28").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_28");

			}
			else
			{
				setEntityComponent(ai, 2800 + i, MyInfoData.getAIInfoConfigure("AI_28").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_28");
			}

		}


		for (int i = 0; i < int.Parse(aiConfig.AI_29); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 2900 + i, MyInfoData.getAIInfoConfigure("AI_29").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_29");

			}
			else
			{
				setEntityComponent(ai, 2900 + i, MyInfoData.getAIInfoConfigure("AI_29").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_29");
			}

		}

		// The last kind, with IDs from 3000. Once it finishes, the coroutine ends and no further
		// AI tanks appear until a rebuild or a new init.
		for (int i = 0; i < int.Parse(aiConfig.AI_30); i++)
		{
			yield return waitForSeconds;

			GameEntity ai = Ctx.game.CreateEntity();

			if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
			{
				setEntityComponent(ai, 3000 + i, MyInfoData.getAIInfoConfigure("AI_30").tankPrefab, RangomPosition.getRandomPosition(battleValue, battleValue, 2.5f, 5f), true, "AI_30");

			}
			else
			{
				setEntityComponent(ai, 3000 + i, MyInfoData.getAIInfoConfigure("AI_30").tankPrefab, RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength, 2.5f, 5f), true, "AI_30");
			}

		}
		#endregion
	}

    /// <summary>
    /// Drives the tutorial. OnUpSkill sets ai移动 to false and spawns a single AI_2 tank with ID 201
    /// at the tutorial point. OnKillAi sets ai移动 back to true. OnGuidFinish protects the player,
    /// clears the guidance flag, starts the normal AI waves, hides the stop marker and saves that
    /// guidance is done. Other states do nothing.
    /// </summary>
    private void GuidanceTank(GuidanceState state)
    {
		if(state == GuidanceState.OnUpSkill)
		{
			TestCtrl.instance.ai移动 = false;
			TestCtrl.instance.ai移动 = false;

			GameEntity ai = Ctx.game.CreateEntity();
			setEntityComponent(ai, 201, MyInfoData.getAIInfoConfigure("AI_2").tankPrefab, GuidanceSettingDate.tankAIPos, true, "AI_2");
		}
		else if(state == GuidanceState.OnKillAi)
		{
			TestCtrl.instance.ai移动 = true;
			TestCtrl.instance.ai移动 = true;
		}
		else if(state == GuidanceState.OnGuidFinish)
		{
			IGroup<GameEntity> playerGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));

			foreach (var item in playerGroup.GetEntities())
			{
				// The player's tank is found by its ID among all tanks, and only that tank
				// receives the extra invincibility.
				if (item.iD.ID == MyInfoData.ID)
				{
					item.isInvincible = true;
					// The configured time is in seconds and is converted to frames; for example,
					// "3" with an FPS of 30 gives 90.
					item.ReplaceInvincibleTime(float.Parse(MyInfoData.getInvincibleConfigure().time) * FPSCtrl.FPS);
				}
			}

			// setEntityComponent reads this flag, so AI tanks from the waves started next begin
			// with isInvincible set.
			GlobalPersistanceData.isGuidance = false;

			StartCoroutine(InitAi());

			GameObject.FindGameObjectWithTag("scenes1").transform.Find("P_stop").gameObject.SetActive(false);

			// Stores true under the key "isGuidance".
			ES2.Save(true, "isGuidance");

		}
	}

	/// <summary>
	/// Builds one tank entity with the full component set and links it to a new character entity.
	/// isAI selects the skin, invincibility time, name, flag and AI configuration branches; aiLevel
	/// is the row key for every AI table lookup. Several steps parse config strings, and a failed
	/// parse throws before the character entity is created.
	/// </summary>
	void setEntityComponent(GameEntity game, int id, string tankName, Vector3 position, bool isAI, string aiLevel)
	{
		if (isAI)
		{
			// Random.Range(0, 1000) gives 0..999, and % 7 + 1 maps that to 1..7. For example, a
			// roll of 11 gives skin 5, so "tank2" gets the skin ID "2005".
			int skin = UnityEngine.Random.Range(0, 1000) % 7 + 1;
			string skinID = string.Empty;
			// A prefab name outside tank1 to tank6 leaves the skin ID as an empty string.
			if (tankName == "tank1")
			{
				skinID = "100" + skin;
			}
			else if (tankName == "tank2")
			{
				skinID = "200" + skin;
			}
			else if (tankName == "tank3")
			{
				skinID = "300" + skin;
			}
			else if (tankName == "tank4")
			{
				skinID = "400" + skin;
			}
			else if (tankName == "tank5")
			{
				skinID = "500" + skin;
			}
			else if (tankName == "tank6")
			{
				skinID = "600" + skin;
			}
			game.AddTankSkinID(skinID);
			// AI tanks get two seconds of invincibility, converted to frames with FPSCtrl.FPS.
			game.AddInvincibleTime(2 * FPSCtrl.FPS);
		}
		else
		{
			// The player's skin is the full current tank ID, for example "3004", while its prefab
			// is the shortened "tank3" built in waitInitAi.
			game.AddTankSkinID("" + GlobalPersistanceData.MyCurrentTankID.Value);
			game.AddDoubleKill(0,DateTime.Now);
			game.isIsFirstKill = true;
			game.AddInvincibleTime(float.Parse(MyInfoData.getInvincibleConfigure().time) * FPSCtrl.FPS);
		}

		game.AddID(id);
		// During guidance no tank starts invincible, whatever InvincibleTime holds.
		if (GlobalPersistanceData.isGuidance)
		{
			game.isInvincible = false;
		}
		else
		{
			game.isInvincible = true;
		}
		game.AddNoHealth(false);  
		game.AddPrefab(tankName);
		game.isTank = true;
		game.AddRotation(Quaternion.identity);
		game.AddPosition(position);
		game.AddShellType(ShellTypeEnum.none);
		game.AddBagCountCD(float.Parse(bagCountCD.time));
		game.AddScale(Vector3.one);
		game.AddTankLockTimer(float.Parse(lockCDconfig.lockCD));
		game.AddSkillType(SkillTypeEnum.none);
		game.AddSkillPutDown(SkillPutDownType.None);
		game.AddFirePutDown(FirePutDownEnum.none);
		game.AddTankCanFire(true);

		// This call comes before the health read on the next line, and this method adds no health
		// component itself.
		MyInfoData.addTankEntityBasicData(game, 0);

		// Current health starts equal to the health value read from game.health.
		game.AddCurrentHealth(game.health.Health);
		game.AddCurrentHealthToFull(false);
		game.AddCurrentExp(0);
		game.ReplaceCurrentExp(0);
		game.AddScore(0);
		game.AddRender(true);
		game.AddInGrass(0);
		game.AddShell_DaoDanLevel(DaoDanLevel.level1);
		game.AddShell_PaoDanLevel(PaoDanLevel.level1);
		game.AddShell_SanDanLevel(SanDanLevel.level1);
		game.AddLockFire(false, Vector3.zero);
		game.AddOutputCount(0);

		if (isAI)
		{
			game.isAI = true;
			// Arguments in order: total AI count, creation index, the level key, area radius, 0,
			// follow-attack time in frames, the health value from the find-blood table, escape
			// distance, the findExp and useSkill flags, then the delayed lock, escape and follow
			// times, each passed twice in frames and followed by -1, and finally hurt, battle Y
			// and battle X.
			game.AddAIConfigure(aiCount, index,aiLevel,
				float.Parse
				(MyInfoData.getAIAreaConfigure(aiLevel).Radius),
				0,
				float.Parse(MyInfoData.getAIFollowAttackConfigure(aiLevel).time)*FPSCtrl.FPS,
				float.Parse(MyInfoData.getAIFindBlood(aiLevel).health),
				float.Parse(MyInfoData.getAIEscapeConfigure(aiLevel).distance),                                              
				bool.Parse(MyInfoData.getAIInfoConfigure(aiLevel).findExp),                                              
				bool.Parse(MyInfoData.getAIInfoConfigure(aiLevel).useSkill),
				float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dLockTime)*FPSCtrl.FPS,
				float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dLockTime) * FPSCtrl.FPS,
				-1,
				float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dEscapeTime) * FPSCtrl.FPS,
				float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dEscapeTime) * FPSCtrl.FPS,
				-1,
				float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dFollowTime) * FPSCtrl.FPS,
				float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dFollowTime) * FPSCtrl.FPS,
				-1,
				float.Parse(MyInfoData.getAIHurtConfigure(aiLevel).value),
				float.Parse(MyInfoData.getAIBattleConfigure(aiLevel).Y),
				float.Parse(MyInfoData.getAIBattleConfigure(aiLevel).X));
			 



			// Advanced only for AI tanks, so the player tank never takes an index.
			index++;
			game.AddAIBattleType(AIBattleType.none);
			game.AddAIStatusInBattle(AIStatusInBattle.none);
            // A bare scene object named from the ID, for example "301target", starts at the spawn
            // point; its transform becomes the AI's target.
            GameObject targetObject = new GameObject();
            targetObject.name = id + "target";
            targetObject.transform.position = position;
            game.AddAITarget(targetObject.transform);
			nameComfig = MyInfoData.getNameConfigure();
			game.AddName(nameComfig.RangeName);
			game.AddFlag(nameComfig.Country);

		}
		else
		{
			// The player is named "MyName" when no player name is set; the flag is always "none".
			if (PlayerInfoSystem.MyName == null)
			{
				game.AddName("MyName");
			}
			else
			{
				game.AddName(PlayerInfoSystem.MyName.ToString());
			}
			
			game.AddFlag("none");
			
		}

		//创建控制坦克的Character
		GameEntity characterEntity = Ctx.game.CreateEntity();
		characterEntity.ReplacePosition(position);
		characterEntity.AddID(id);
		characterEntity.isCharacter = true;

		if (isAI)
		{
			characterEntity.isAI = true;
		}
		game.AddCharacterMove(characterEntity);

		//机器人不会移动
		game.AddTankDontMove(false);

		//被谁打击,用于杀人提示
		game.AddHurtByWho(string.Empty, 0);

		#region 空投相关
		// Air-drop distance, parsed from the battle distance configuration.
		game.AddBattleAirDropDistance(float.Parse(MyInfoData.getBattleDistance().Distance));

		#endregion
	}

	/// <summary>
	/// Acts only on true; false does nothing. It does not mark existing entities for destruction or
	/// reset index, so AI creation numbers continue from the previous round.
	/// </summary>
	[ContextMenu("rebuildAI")]
	void rebuildTank(bool istrue)
	{
		if(istrue)
		{
			if (MainMenuUICtrl.isChristmasModle)
			{
				// In Christmas mode each rebuild also reports a Christmas-mode play to analytics.
				Singleton<GameAnalysticCtrl>.Instance.GA_PlaychristmasModle();
			}
			// Runs the whole spawn sequence again, player tank first and then the opponent waves;
			// the last round's waves stop, or their tanks would join the new ones.
			StopAllCoroutines();
			StartCoroutine(waitInitAi());
		}
	}

	/// <summary>
	/// Marks every tank, character and shell currently in the cached groups with isDestroy.
	/// GetEntities returns an array, so setting flags while iterating does not disturb the loop. In
	/// the code shown, this runs only from the context menu.
	/// </summary>
	[ContextMenu("cleanUP")]
	private void cleanGameObject()
	{
		foreach (GameEntity t in tanks.GetEntities())
		{
			t.isDestroy = true;
		}

		foreach (GameEntity cha in tankcharacter.GetEntities())
		{
			cha.isDestroy = true;
		}

		foreach (GameEntity s in shells.GetEntities())
		{
			s.isDestroy = true;
		}
	}

}

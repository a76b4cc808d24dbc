/*
 * Tracks a fixed list of missions, shows the first two unfinished ones on two UI panels, and pays
 * a coin reward when one is completed. Start fills the shared static MissionIndex with every
 * mission index. CeckSave then copies saved progress counters from SaveManager, flags saved
 * completions in MissionList and removes them from MissionIndex, and Info writes the title,
 * description, reward and counter for MissionIndex[0] and [1]. Each public MissionN method handles
 * mission index N-1: counter missions add one to a field and mirror it into SaveManager, and once
 * the mission's condition holds it sets the flag, pays, plays the slide and sound, appends the
 * index to _Missioni, saves and calls RemoveMission to refresh the panels. OnLevelWasLoaded finds
 * scene objects again on scenes 1 and 2 and schedules the condition-based missions plus Info with
 * short Invoke delays.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// Holds the indices of missions not yet done, in ascending order; slots [0] and [1] are the
    /// two missions shown. Being static, it outlives scene loads and instances, so every Start call
    /// empties it before filling it with one full 0..N-1 run.
    /// </summary>
    public static List<int> MissionIndex = new List<int>();

    /// <summary>
    /// One completion flag per mission index. CeckSave reads and writes it by index from 0 up to
    /// Language.MissionTitles.Length - 1, and nothing here adds entries, so it must already hold at
    /// least that many. A true flag keeps its index out of MissionIndex each time RemoveMission
    /// runs.
    /// </summary>
    public List<bool> MissionList = new List<bool>();
    /// <summary>
    /// Coin reward per mission index, shown on the panels by Info and paid on completion; it is
    /// indexed the same way as MissionList.
    /// </summary>
    public List<int> MissionRicomp = new List<int>();

    /// <summary>
    /// Progress counters, each mirrored to the SaveManager field whose suffix is its mission index:
    /// M1Lcount to _M0 (index 0), WeedCount to _M4, WeedMeterCount to _M8, bombs to _M9, TroncoDown
    /// to _M10, bombcassa to _M13 and CannaPlay to _M16. CeckSave loads all of them from the save.
    /// </summary>
    public int M1Lcount;
    public int WeedCount;
    public int WeedMeterCount;
    public int bombs;
    public int TroncoDown;
    public int bombcassa;
    public int CannaPlay;
    /// <summary>
    /// Counter for index 7. Unlike the others, it is not loaded from or written to SaveManager, and
    /// it restarts at zero on every load of scene 1 or 2.
    /// </summary>
    public int TroncoCount;

    /// <summary>
    /// AudioSource on this same object, played by PlayS for each completion.
    /// </summary>
    AudioSource TAS;

    /// <summary>
    /// Assigned only when scene 2 loads; Mission11 reads its up and wood flags to decide whether to
    /// keep counting.
    /// </summary>
    Sheep sh;

    /// <summary>
    /// GM is also found only on a scene 2 load, yet every reward method dereferences it whenever
    /// the active scene is named Game, so it must have been set before such a call.
    /// </summary>
    GameManager GM;
    SaveManager SV;

    /// <summary>
    /// UI panels found again by name on each load of scene 1 or 2, because they belong to the
    /// loaded scene and not to this persistent object.
    /// </summary>
    Transform MissionComplete;
    Transform MissionOne; Transform MissionTwo;

    void Awake()
    {
        // The manager survives scene changes, but every scene that contains one spawns another
        // copy with its own Start, and each of those refills the shared static MissionIndex.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Unity calls this after each scene load with the build index. Every branch reads
    /// MissionIndex[0] and [1], so at least two unfinished missions must remain, or the List
    /// indexer throws.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        // Scene 2 is the only one that looks up Sheep and GameManager and schedules the missions
        // whose conditions come from saved item values. Each check fires only when its mission is
        // one of the two on display; for example, with MissionIndex starting [11, 14], Mission12
        // is scheduled here and Mission15 below.
        if (level == 2)
        {
            sh = FindObjectOfType<Sheep>();
            GM = FindObjectOfType<GameManager>();

            if (MissionIndex[0] == 11 || MissionIndex[1] == 11)
            {
                // MissionN handles index N-1, so index 11 maps to Mission12. It runs half a second
                // later and still checks SV._Occhiali itself.
                Invoke("Mission12", 0.5f);
            }

			if (MissionIndex[0] == 15 || MissionIndex[1] == 15)
			{
				// Mission16 has no condition of its own, so this check is its only gate. The same
				// applies to the checks for Mission17 and Mission18 below.
				if (SV._Occhiali != 0 || SV._Cappelli != 0)
				{
					Invoke("Mission16", 0.5f);
				}
			}

			if (MissionIndex[0] == 16 || MissionIndex[1] == 16)
			{
				if (SV._Bocca == 1)
				{
					Invoke("Mission17", 0.5f);
				}
			}
			if (MissionIndex[0] == 17 || MissionIndex[1] == 17)
			{
				if (SV._Occhiali == 1 && SV._Cappelli == 1)
				{
					Invoke("Mission18", 0.5f);
				}
			}
        }

        if (level == 1 || level == 2)
        {
            // Both tree counters restart from zero on each load of scene 1 or 2.
            TroncoCount = 0; TroncoDown = 0;

            // GameObject.Find returns null when no active object has the name, and reading
            // .transform on that null throws. Both scenes therefore need active objects named
            // Mission One, Mission Two and Mission_Complete.
            MissionOne = GameObject.Find("Mission One").transform;
            MissionTwo = GameObject.Find("Mission Two").transform;
            MissionComplete = GameObject.Find("Mission_Complete").transform;

            if (MissionIndex[0] == 14 || MissionIndex[1] == 14)
            {
                // Scheduled on every load of scene 1 or 2 while index 14 is displayed; the coin
                // test happens inside Mission15.
                Invoke("Mission15", 0.5f);
            }

            // Refreshes both panels half a second after the load, using whatever MissionIndex
            // holds by then.
            Invoke("Info", 0.5f);
        }
    }

    /// <summary>
    /// Runs once for each MissionManager instance. It finds SaveManager, then rebuilds MissionIndex
    /// as 0..N-1, where N is Language.MissionTitles.Length; with N = 20 the list becomes [0, 1,
    /// ..., 19].
    /// </summary>
    void Start()
    {
        TAS = GetComponent<AudioSource>();
        SV = FindObjectOfType<SaveManager>();

        MissionIndex.Clear();
        for (int i = 0; i < Language.MissionTitles.Length; i++)
        {
            MissionIndex.Add(i);
        }

        // Until CeckSave runs 0.3 s later, MissionIndex still contains every index, so saved
        // completions are not yet filtered out.
        Invoke("CeckSave", 0.3f);
    }

    /// <summary>
    /// Copies the saved counters into the fields, then sets the MissionList flag for each index
    /// found in SV._Missioni and removes that index from MissionIndex. Flags are only set here,
    /// never cleared. For example, saved _Missioni [0, 3] with N = 20 leaves MissionIndex [1, 2, 4,
    /// ..., 19], so missions 1 and 2 are displayed.
    /// </summary>
    public void CeckSave()
    {
        M1Lcount = SV._M0;
        WeedCount = SV._M4;
        WeedMeterCount = SV._M8;
        bombs = SV._M9;
        TroncoDown = SV._M10;
        bombcassa = SV._M13;
        CannaPlay = SV._M16;

        for (int i = 0; i < Language.MissionTitles.Length; i++)
        {
            if (SV._Missioni.Contains(i))
            {
                MissionList[i] = true;
                MissionIndex.Remove(i);
            }
        }

        // RemoveMission also drops indices whose flags were already true, then refreshes the
        // panels. List.Remove on an index that is already gone does nothing.
        RemoveMission();
    }

    /// <summary>
    /// Fills both panels from MissionIndex[0] and [1]: title and description from Language, reward
    /// from MissionRicomp, and a progress counter for indices that have one. It needs at least two
    /// entries in MissionIndex and the panel transforms found on load.
    /// </summary>
    public void Info()
    {
        MissionOne.FindChild("Mission/Title").transform.GetComponent<Text>().text = Language.MissionTitles[MissionIndex[0]];
        MissionOne.FindChild("back/Desc").transform.GetComponent<Text>().text = Language.MissionDesc[MissionIndex[0]];
        MissionOne.FindChild("Mission/Ricompensa").transform.GetComponent<Text>().text = MissionRicomp[MissionIndex[0]].ToString();

        MissionTwo.FindChild("Mission/Title").transform.GetComponent<Text>().text = Language.MissionTitles[MissionIndex[1]];
        MissionTwo.FindChild("back/Desc").transform.GetComponent<Text>().text = Language.MissionDesc[MissionIndex[1]];
        MissionTwo.FindChild("Mission/Ricompensa").transform.GetComponent<Text>().text = MissionRicomp[MissionIndex[1]].ToString();

        // Only indices 0, 4, 7, 8, 9, 10, 13 and 16 show a counter, each as the current value over
        // its target; any other index clears the Count text. For example, MissionIndex[0] = 8 with
        // WeedMeterCount 150 shows 150/2000.
        switch (MissionIndex[0])
        {
            case 0:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = M1Lcount + "/5";
                break;
            case 4:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = WeedCount + "/5";
                break;
            case 7:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = TroncoCount + "/20";
                break;
            case 8:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = WeedMeterCount + "/2000";
                break;
            case 9:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = bombs + "/30";
                break;
            case 10:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = TroncoDown + "/200";
                break;
            case 13:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = bombcassa + "/5";
                break;
            case 16:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = CannaPlay + "/5";
                break;
            default:
                MissionOne.FindChild("Count").transform.GetComponent<Text>().text = string.Empty;
                break;
        }

        // Same mapping as the first panel, applied to the second displayed mission.
        switch (MissionIndex[1])
        {
            case 0:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = M1Lcount + "/5";
                break;
            case 4:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = WeedCount + "/5";
                break;
            case 7:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = TroncoCount + "/20";
                break;
            case 8:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = WeedMeterCount + "/2000";
                break;
            case 9:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = bombs + "/30";
                break;
            case 10:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = TroncoDown + "/200";
                break;
            case 13:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = bombcassa + "/5";
                break;
            case 16:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = CannaPlay + "/5";
                break;
            default:
                MissionTwo.FindChild("Count").transform.GetComponent<Text>().text = string.Empty;
                break;
        }

        // Index 12 has no counter. Its check is scheduled one second later on whichever
        // MissionManager FindObjectOfType returns, and the IsInvoking test stops repeated Info
        // calls from stacking several pending Mission13 calls on that object.
        if (MissionIndex[0] == 12 || MissionIndex[1] == 12)
        {
            if (!GameObject.FindObjectOfType<MissionManager>().IsInvoking("Mission13"))
            {
                GameObject.FindObjectOfType<MissionManager>().Invoke("Mission13", 1);
            }
        }
    }

    /// <summary>
    /// Plays the completion sound 0.9 s later at the current UIManager volume, and only when
    /// UIManager.SFX is on.
    /// </summary>
    void PlayS()
    {
        if (UIManager.SFX)
        {
            TAS.volume = UIManager.Svolume;
            TAS.PlayDelayed(0.9f);
        }
    }

    /// <summary>
    /// Removes every flagged index from MissionIndex. The remaining indices keep their ascending
    /// order, so the next two unfinished missions move into slots 0 and 1. It then refreshes the
    /// panels unless the active scene is named Logo.
    /// </summary>
    void RemoveMission()
    {
        for (int i = 0; i < MissionList.Count; i++)
        {
            if (MissionList[i])
            {
                MissionIndex.Remove(i);
            }
        }

        if (Application.loadedLevelName != "Logo") { Info(); }
    }

    public void Mission1()
    {
        // Counting happens only in the scene named Game; outside it, a call just checks completion
        // again against the loaded count. Each step is mirrored to SV._M0, while SV.Save is called
        // here only on completion.
        if (Application.loadedLevelName == "Game" && M1Lcount <= 4)
        {
            M1Lcount += 1;
            SV._M0 = M1Lcount;
        }

        // The count stops at 5, so the MissionList flag keeps a completed mission from paying and
        // adding 0 to _Missioni again on a later call.
        if (M1Lcount == 5 && !MissionList[0])
        {
            MissionList[0] = true;
            SV._M0 = M1Lcount;

            // In the Game scene the reward goes into GM.totalcoins; in any other scene it goes
            // straight into SV._Coins. Every reward method splits the payout this way.
            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[0];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[0].ToString();

                GM.totalcoins += MissionRicomp[0];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[0];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[0].ToString();

                SV._Coins += MissionRicomp[0];
            }

            // The index is added to _Missioni before SV.Save, so the saved list includes it.
            // RemoveMission then replaces this mission on the panels with the next unfinished one.
            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(0);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission2()
    {
        // Has no condition of its own; the MissionList flag keeps a completed mission from paying
        // again. The same holds for Mission3, 4, 6, 7, 16, 18, 19 and 20.
        if (MissionList[1]) { return; }
        MissionList[1] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[1];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[1].ToString();

            GM.totalcoins += MissionRicomp[1];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[1];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[1].ToString();

            SV._Coins += MissionRicomp[1];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(1);
        SV.Save();
        RemoveMission();
    }

    public void Mission3()
    {
        if (MissionList[2]) { return; }
        MissionList[2] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[2];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[2].ToString();

            GM.totalcoins += MissionRicomp[2];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[2];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[2].ToString();

            SV._Coins += MissionRicomp[2];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(2);
        SV.Save();
        RemoveMission();
    }
    public void Mission4()
    {
        if (MissionList[3]) { return; }
        MissionList[3] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[3];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[3].ToString();

            GM.totalcoins += MissionRicomp[3];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[3];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[3].ToString();

            SV._Coins += MissionRicomp[3];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(3);
        SV.Save();
        RemoveMission();
    }

    public void Mission5()
    {
        // Same counter pattern as Mission1, for index 4, mirrored to SV._M4: in Game a call at 4
        // reaches 5 and pays, and at 5 further calls do not count.
        if (Application.loadedLevelName == "Game" && WeedCount <= 4)
        {
            WeedCount += 1;
            SV._M4 = WeedCount;
        }

        if (WeedCount == 5 && !MissionList[4])
        {
            MissionList[4] = true;
            SV._M4 = WeedCount;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[4];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[4].ToString();

                GM.totalcoins += MissionRicomp[4];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[4];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[4].ToString();

                SV._Coins += MissionRicomp[4];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(4);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission6()
    {
        if (MissionList[5]) { return; }
        MissionList[5] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[5];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[5].ToString();

            GM.totalcoins += MissionRicomp[5];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[5];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[5].ToString();

            SV._Coins += MissionRicomp[5];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(5);
        SV.Save();
        RemoveMission();
    }

    public void Mission7()
    {
        if (MissionList[6]) { return; }
        MissionList[6] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[6];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[6].ToString();

            GM.totalcoins += MissionRicomp[6];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[6];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[6].ToString();

            SV._Coins += MissionRicomp[6];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(6);
        SV.Save();
        RemoveMission();
    }

    public void Mission8()
    {
        // Counts up to 20 within the current scene load only, since TroncoCount is neither saved
        // nor restored; the twentieth call in Game completes index 7.
        if (Application.loadedLevelName == "Game" && TroncoCount <= 19)
        {
            TroncoCount += 1;
        }

        if (TroncoCount == 20 && !MissionList[7])
        {
            MissionList[7] = true;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[7];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[7].ToString();

                GM.totalcoins += MissionRicomp[7];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[7];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[7].ToString();

                SV._Coins += MissionRicomp[7];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(7);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission9()
    {
        // The counter may grow to 5000, but completion tests for exactly 2000. From 1999, one call
        // in Game reaches 2000 and pays; the next call moves to 2001 and no longer matches.
        if (Application.loadedLevelName == "Game" && WeedMeterCount <= 4999)
        {
            WeedMeterCount += 1;
            SV._M8 = WeedMeterCount;
        }

        if (WeedMeterCount == 2000)
        {
            MissionList[8] = true;
            SV._M8 = WeedMeterCount;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[8];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[8].ToString();

                GM.totalcoins += MissionRicomp[8];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[8];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[8].ToString();

                SV._Coins += MissionRicomp[8];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(8);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission10()
    {
        // Index 9: in Game, bombs climbs to 30, the thirtieth call pays once, and the count is
        // mirrored to SV._M9.
        if (Application.loadedLevelName == "Game" && bombs <= 29)
        {
            bombs += 1;
            SV._M9 = bombs;
        }

        if (bombs == 30 && !MissionList[9])
        {
            MissionList[9] = true;
            SV._M9 = bombs;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[9];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[9].ToString();

                GM.totalcoins += MissionRicomp[9];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[9];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[9].ToString();

                SV._Coins += MissionRicomp[9];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(9);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission11()
    {
        // Each call in Game counts one and mirrors it to SV._M10. While Sheep has up false and
        // wood true, it schedules itself again 0.1 s later, so the count rises by about ten per
        // second; the IsInvoking test keeps only one repeat pending. From 190, ten repeats reach
        // 200.
        if (Application.loadedLevelName == "Game" && TroncoDown <= 299)
        {
            TroncoDown += 1;
            SV._M10 = TroncoDown;

            if (!sh.up && sh.wood && !IsInvoking("Mission11"))
            {
                Invoke("Mission11", 0.1f);
            }
        }

        if (TroncoDown == 200)
        {
            // Cancels the repeat scheduled earlier in this same call, so the self-invoking loop
            // stops at the target.
            if (IsInvoking("Mission11")) { CancelInvoke("Mission11"); }

            MissionList[10] = true;
            SV._M10 = TroncoDown;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[10];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[10].ToString();

                GM.totalcoins += MissionRicomp[10];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[10];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[10].ToString();

                SV._Coins += MissionRicomp[10];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(10);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission12()
    {
        // Index 11 completes when SV._Occhiali equals exactly 3. It is scheduled from the scene 2
        // load while index 11 is displayed.
        if (SV._Occhiali == 3 && !MissionList[11])
        {
            MissionList[11] = true;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[11];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[11].ToString();

                GM.totalcoins += MissionRicomp[11];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[11];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[11].ToString();

                SV._Coins += MissionRicomp[11];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(11);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission13()
    {
        // Index 12 completes when SV._VitaMax equals exactly 3. Info schedules this check whenever
        // index 12 is on a panel.
        if (SV._VitaMax == 3 && !MissionList[12])
        {
            MissionList[12] = true;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[12];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[12].ToString();

                GM.totalcoins += MissionRicomp[12];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[12];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[12].ToString();

                SV._Coins += MissionRicomp[12];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(12);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission14()
    {
        // Index 13 follows the counter pattern with bombcassa and SV._M13: the fifth counted call
        // in Game pays.
        if (Application.loadedLevelName == "Game" && bombcassa <= 4)
        {
            bombcassa += 1;
            SV._M13 = bombcassa;
        }

        if (bombcassa == 5 && !MissionList[13])
        {
            MissionList[13] = true;
            SV._M13 = bombcassa;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[13];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[13].ToString();

                GM.totalcoins += MissionRicomp[13];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[13];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[13].ToString();

                SV._Coins += MissionRicomp[13];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(13);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission15()
    {
        // Like every reward method, it checks its own MissionList flag, so repeated calls from
        // every scene 1 or 2 load pay at most once. The threshold is checked against saved
        // coins, not the run total in GameManager.
        if (SV._Coins >= 2000 && !MissionList[14])
        {
            MissionList[14] = true;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[14];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[14].ToString();

                GM.totalcoins += MissionRicomp[14];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[14];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[14].ToString();

                SV._Coins += MissionRicomp[14];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(14);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission16()
    {
        if (MissionList[15]) { return; }
        MissionList[15] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[15];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[15].ToString();

            GM.totalcoins += MissionRicomp[15];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[15];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[15].ToString();

            SV._Coins += MissionRicomp[15];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(15);
        SV.Save();
        RemoveMission();
    }

    public void Mission17()
    {
        // Index 16 counts CannaPlay up to 5, mirrored to SV._M16. Each load of scene 2 with
        // SV._Bocca equal to 1 and index 16 displayed invokes it, which adds one step when the
        // active scene is named Game.
        if (Application.loadedLevelName == "Game" && CannaPlay <= 4)
        {
            CannaPlay += 1;
            SV._M16 = CannaPlay;
        }

        if (CannaPlay == 5 && !MissionList[16])
        {
            MissionList[16] = true;
            SV._M16 = CannaPlay;

            if (Application.loadedLevelName == "Game")
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[16];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[16].ToString();

                GM.totalcoins += MissionRicomp[16];
            }
            else
            {
                MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[16];
                MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[16].ToString();

                SV._Coins += MissionRicomp[16];
            }

            MissionComplete.GetComponent<Animator>().Play("Slide");
            PlayS();
            SV._Missioni.Add(16);
            SV.Save();
            RemoveMission();
        }
    }

    public void Mission18()
    {
        // Index 17 pays on its first call. From the scene 2 load it is invoked only when both
        // SV._Occhiali and SV._Cappelli equal 1.
        if (MissionList[17]) { return; }
        MissionList[17] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[17];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[17].ToString();

            GM.totalcoins += MissionRicomp[17];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[17];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[17].ToString();

            SV._Coins += MissionRicomp[17];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(17);
        SV.Save();
        RemoveMission();
    }
    public void Mission19()
    {
        if (MissionList[18]) { return; }
        MissionList[18] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[18];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[18].ToString();

            GM.totalcoins += MissionRicomp[18];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[18];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[18].ToString();

            SV._Coins += MissionRicomp[18];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(18);
        SV.Save();
        RemoveMission();
    }

    /// <summary>
    /// Index 19 is the highest fixed index used by the reward methods, so MissionList and
    /// MissionRicomp need at least 20 entries for all of them to run.
    /// </summary>
    public void Mission20()
    {
        if (MissionList[19]) { return; }
        MissionList[19] = true;

        if (Application.loadedLevelName == "Game")
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[19];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[19].ToString();

            GM.totalcoins += MissionRicomp[19];
        }
        else
        {
            MissionComplete.FindChild("Title").GetComponent<Text>().text = Language.MissionTitles[19];
            MissionComplete.FindChild("Mission/Ricompensa").GetComponent<Text>().text = MissionRicomp[19].ToString();

            SV._Coins += MissionRicomp[19];
        }

        MissionComplete.GetComponent<Animator>().Play("Slide");
        PlayS();
        SV._Missioni.Add(19);
        SV.Save();
        RemoveMission();
    }
}

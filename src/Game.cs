/*
 * Runs one level of a brick-breaking game as a scene-wide singleton that other objects reach
 * through Game.instance. It loads a brick pattern, spawns the paddle and bricks, tracks balls,
 * bricks, score and combo, and ends the level in either a clear or a game over. Control moves
 * through the state field and SetNext: Start sets INIT, Init loads the pattern and calls SetNext
 * 0.5 s later for MAKE, and Make builds everything and switches to PLAY, which starts the timer.
 * Once mbGameOver is set by either ending, SetNext and CheckClear stop acting, so each level ends
 * only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour
{
    /// <summary>
    /// Set by the first Game to wake; any later Game destroys its own GameObject.
    /// </summary>
    public static Game instance = null;

    public GameObject pfBricks;
    public GameObject pfBall;
    public GameObject pfPaddle;
    /// <summary>
    /// Paddle spawned by MakePaddle; it launches guide missiles, receives SetDestroy and Flight,
    /// and is destroyed by ClearScreen.
    /// </summary>
    GameObject clonePaddle;
    Paddle scriptPaddle;
    public GameObject pfItemSuper;
    public GameObject pfItemMagnet;
    public GameObject pfItemMulti;
    public GameObject pfItemMissile;
    public GameObject pfItemShield;
    public GameObject pfItemNuclear;

    public GameObject objLifeBar;

    public Text txtLevel;
    public Text txtBest;
    public Text txtCurrent;

    public GameObject objItemInfo;

    public GameObject popPause;
    public GameObject popClear;
    public GameObject popGameOver;

    public int miScore;
    /// <summary>
    /// Counted apart from listBall: AddBallToList and AddBall raise it, but only ReduceBall lowers
    /// it, so RemoveBall leaves it unchanged and it can differ from listBall.Count.
    /// </summary>
    int miBallCount = 0;

    enumState state;
    /// <summary>
    /// Allows one nuclear item at a time; SpawnItem sets it, and ResetNuclear or SetTimeBomb clears
    /// it.
    /// </summary>
    bool mbNuclear;

    public ArrayList listBrick;
    ArrayList listBall;

    /// <summary>
    /// Set by both GameOver and Clear; once true, SetNext and CheckClear return early and GameOver
    /// does nothing.
    /// </summary>
    bool mbGameOver;
    /// <summary>
    /// Combo counter for RemoveBrick's bonus; only InitHitCount resets it.
    /// </summary>
    int miHitCount;
    /// <summary>
    /// NeedSpeedUp reports true once this exceeds 2; InitWallCount resets it.
    /// </summary>
    int miWallHitCount;

    /// <summary>
    /// 460 entries read as 23 columns by 20 rows; 0 means no brick, and any other value is passed
    /// to Blocks.Init.
    /// </summary>
    int[] miaPattern;

    Sprite[] sprBricks;

    public GameObject objCamMain;
    public GameObject objCamGray;
    public GameObject objCamBlur;

    public GameObject objWarpSuper;
    public GameObject objWarpClear;
    public GameObject objWarpNormal;

    public RecordTimer scriptTimer;

    public Button btnGuideMissile;
    public Text txtGuideMissile;

    /// <summary>
    /// Invoke uses scaled time, so the 0.5 s clear delay runs while timeScale is 0.25 and lasts
    /// about 2 real seconds.
    /// </summary>
    float DELAY_SLOW_MOTION = 1f;
    float DELAY_SLOW_CLEAR = 0.5f;

    /// <summary>
    /// Initialised only here, not in Init, so the three launches are shared across everything this
    /// instance plays.
    /// </summary>
    int miGuideMissileCount = 3;

	void Awake ()
    {
        if (null == instance)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Physics2D.IgnoreLayerCollision(12, 12); // 공과 공
        Physics2D.IgnoreLayerCollision(12, 13); // 공과 아이템
        Physics2D.IgnoreLayerCollision(10, 10); // 미사일과 미사일
        // These three lines stop layer 10 (missiles) from colliding with layers 11, 12 (balls) and
        // 13 (items).
        Physics2D.IgnoreLayerCollision(10, 11); 
        Physics2D.IgnoreLayerCollision(10, 12);
        Physics2D.IgnoreLayerCollision(10, 13); 

        // Indexed by brick life in GetSpriteByLife.
        sprBricks = Resources.LoadAll<Sprite>("Game/block");
    }

	void Start ()
    {
        state = enumState.INIT;
        // With state at INIT this runs Init, which starts the chain that builds the level.
        SetNext();

        CheckVisible(true);

        // 쉐이크
        InitShake();
    }
    #region 셰이크
    public float shakeAmount = 0.025f;
    public float decreaseFactor = 1f;
    public Transform camTransform;

    Vector3 originalPos;
    float shake;

    void InitShake()
    {
        // Falls back to the main camera; originalPos is the rest position that Shake returns to.
        if (camTransform == null)
        {
            camTransform = Camera.main.transform;
        }
        originalPos = camTransform.localPosition;
    }
    #endregion

    void CheckVisible(bool _visible)
    {
        txtLevel.gameObject.SetActive(_visible);
        objItemInfo.SetActive(_visible);
    }

    /// <summary>
    /// Runs the step for the current state; only INIT, MAKE and PLAY act. After a game over or
    /// clear it returns, so a pending delayed call cannot rebuild the level.
    /// </summary>
    void SetNext()
    {
        Debug.Log("SetNext : " + state);

        if (mbGameOver)
            return;

        switch(state)
        {
            case enumState.INIT:
                Init();
                break;
            case enumState.MAKE:
                Make();
                break;
            case enumState.PLAY:
                scriptTimer.StartTimer();
                break;
            case enumState.PAUSE:
                break;
            case enumState.CLEAR:
                break;
            case enumState.GAMEOVER:
                break;
        }
    }

    /// <summary>
    /// 터치가능 여부
    /// </summary>
    /// <returns></returns>
    public bool Touchable()
    {
        if (state != enumState.PLAY)
            return false;

        return true;
    }

    // 해당 레벨 초기화
    public void Init()
    {
        // Lists are created once and then emptied, so each Init starts with no balls or bricks
        // listed.
        if (null == listBall)
            listBall = new ArrayList();
        listBall.Clear();

        if (null == listBrick)
            listBrick = new ArrayList();
        listBrick.Clear();

        PatternLoader.Instance().Load(DataManager.miCurrentStage, DataManager.miCurrentLevel);
        miaPattern = PatternLoader.Instance().GetMapData();

        miScore = 0;
        miWallHitCount = 0;

        SetText();

        DataManager.miPlayCount++;

        state = enumState.MAKE;

        // Invoke runs on scaled time, so if timeScale were 0 here, Make would not run.
        Invoke("SetNext", 0.5f);
    }

    void SetText()
    {
        txtLevel.text = G.STAGE_NAME[DataManager.miCurrentStage] + " - " + G.LEVEL_NAME[DataManager.miCurrentStage, DataManager.miCurrentLevel];
        txtBest.text = "BEST: " + "00:58:000";
        txtCurrent.text = "00:57:020";
    }

    /// <summary>
    /// FuncMakeBricks switches to PLAY, so the paddle exists before the timer starts.
    /// </summary>
    public void Make()
    {
        MakePaddle();
        FuncMakeBricks();
    }

    public void MakePaddle()
    {
        clonePaddle = Instantiate(pfPaddle, new Vector2(0f, -4f), Quaternion.identity);
        scriptPaddle = clonePaddle.GetComponent<Paddle>();
    }

    public void AddBallToList(GameObject obj)
    {
        listBall.Add(obj);
        miBallCount++;
    }

    /// <summary>
    /// Adds a ball only while fewer than two are listed, fires it at (3, 3), and makes it super if
    /// the super warp is active.
    /// </summary>
    public void AddBall(Vector3 _pos)
    {
        if (listBall.Count < 2)
        {
            GameObject clone = Instantiate(pfBall, _pos, Quaternion.identity);
            listBall.Add(clone);
            clone.GetComponent<Ball2D>().Fire(new Vector2(3f, 3f));
            if(objWarpSuper.activeSelf)
            {
                clone.GetComponent<Ball2D>().SetSuper();
            }
            miBallCount++;
        }
    }

    public void SetSuperBall()
    {
        // objWarpSuper being active is what AddBall checks to make new balls super as well.
        objWarpSuper.SetActive(true);

        foreach (GameObject obj in listBall)
        {
            obj.GetComponent<Ball2D>().SetSuper();
        }

        foreach (GameObject obj in listBrick)
        {
            // Trigger colliders give no physical bounce, so balls go through bricks while super is
            // on.
            obj.GetComponent<BoxCollider2D>().isTrigger = true;
        }
    }

    public void DisableSuperBall()
    {
        objWarpSuper.SetActive(false);

        foreach (GameObject obj in listBall)
        {
            obj.GetComponent<Ball2D>().SetDefault();
        }

        foreach (GameObject obj in listBrick)
        {
            obj.GetComponent<BoxCollider2D>().isTrigger = false;
        }
    }

    /// <summary>
    /// Each hit in a combo is worth 10 times its position: three hits in a row give 10 + 20 + 30 =
    /// 60 until InitHitCount. The brick object is not destroyed here, only unlisted, before
    /// CheckClear runs.
    /// </summary>
    public void RemoveBrick(GameObject _brick)
    {
        miHitCount++;
        miScore += (miHitCount * 10);      // 연타를 이을수록 보너스 점수

        SpawnItem(_brick.transform.position);
        listBrick.Remove(_brick);

        CheckClear();
    }

    public void AddHitScore()
    {
        miScore++;
    }

    void SpawnItem(Vector3 _pos)
    {
        // Range yields 0 to 99, and the bounds are strict: 81 to 84 magnet, 71 to 79 nuclear (only
        // if none is out), 61 to 64 missile, 41 to 44 multi, 21 to 24 shield, 1 to 3 super; every
        // other roll spawns nothing.
        int rand = UnityEngine.Random.Range(0, 100);

        GameObject item = null;

        Debug.LogWarning("mbNuclear : " + mbNuclear);

        if (80 < rand && 85 > rand)
            item = Instantiate(pfItemMagnet, _pos, Quaternion.identity);
        else if (70 < rand && 80 > rand)
        {
            if (false == mbNuclear)
            {
                mbNuclear = true;
                item = Instantiate(pfItemNuclear, _pos, Quaternion.identity);
            }
        }
        else if (60 < rand && 65 > rand)
            item = Instantiate(pfItemMissile, _pos, Quaternion.identity);
        else if (40 < rand && 45 > rand)
            item = Instantiate(pfItemMulti, _pos, Quaternion.identity);
        else if (20 < rand && 25 > rand)
            item = Instantiate(pfItemShield, _pos, Quaternion.identity);
        else if (0 < rand && 4 > rand)
            item = Instantiate(pfItemSuper, _pos, Quaternion.identity);
    }

    /// <summary>
    /// Same grid as FuncMakeBricks but without parenting or a state change. For a = 24, column 1
    /// and row 1 give x = -2.814 + 0.256 = -2.558 and y = 3.56 - 0.25 = 3.31.
    /// </summary>
    public void MakeBricks()
    {
        for (int a = 0; a < 460; a++)
        {
            if (miaPattern[a] != 0)
            {
                GameObject clone = Instantiate(pfBricks, new Vector2(-2.814f + (0.256f * (a % 23)), 3.56f + (-0.25f * (a / 23))), Quaternion.identity);
                Blocks script = clone.GetComponent<Blocks>();
                script.Init(miaPattern[a]);

                listBrick.Add(clone);
            }
        }
    }

    /// <summary>
    /// Coroutine form of the brick build that yields after each placed brick, spreading creation
    /// over frames, then switches to PLAY.
    /// </summary>
    IEnumerator IEMakeBricks()
    {
        for (int a = 0; a < 460; a++)
        {
            if (miaPattern[a] != 0)
            {
                GameObject clone = Instantiate(pfBricks, new Vector2(-2.814f + (0.256f * (a % 23)), 3.56f + (0.25f * (a / 23) * -1)), Quaternion.identity);
                Blocks script = clone.GetComponent<Blocks>();
                script.Init(miaPattern[a]);

                listBrick.Add(clone);
                clone.transform.parent = transform;

                yield return new WaitForSeconds(0f);
            }
        }

        state = enumState.PLAY;

        SetNext();
    }

    /// <summary>
    /// The build that Make uses: bricks are parented under this object, then PLAY starts the timer
    /// through SetNext.
    /// </summary>
    void FuncMakeBricks()
    {
        for (int a = 0; a < 460; a++)
        {
            if (miaPattern[a] != 0)
            {
                GameObject clone = Instantiate(pfBricks, new Vector2(-2.814f + (0.256f * (a % 23)), 3.56f + (0.25f * (a / 23) * -1)), Quaternion.identity);
                Blocks script = clone.GetComponent<Blocks>();
                script.Init(miaPattern[a]);

                listBrick.Add(clone);
                clone.transform.parent = transform;
            }
        }

        state = enumState.PLAY;

        SetNext();
    }

    void ResetBricks()
    {
        foreach (GameObject obj in listBrick)
        {
            Blocks script = obj.GetComponent<Blocks>();
            script.ResetBrick();
        }
    }

    public void ShowPause()
    {
        SoundManager.Instance.PlayButton();

        // A timeScale of 0 freezes physics and Invoke timers until something restores it;
        // HidePause does not.
        Time.timeScale = 0f;

        scriptTimer.PauseTimer();

        popPause.SetActive(true);

        CheckVisible(false);
    }

    /// <summary>
    /// Leaves Time.timeScale unchanged, so the caller must restore it; Update sets it to 1 before
    /// calling this with a delay.
    /// </summary>
    public void HidePause()
    {
        popPause.SetActive(false);

        scriptTimer.StartTimer();

        CheckVisible(true);
    }

    public void RemoveSurround(Transform _trans)
    {
        // Iterates over a copy so that bricks can be removed from listBrick inside the loop.
        // Neighbouring grid cells are 0.256 and 0.25 apart, both beyond the 0.2 radius. This gives
        // no score and does not call CheckClear.
        foreach (GameObject obj in listBrick.ToArray())
        {
            if (Vector3.Distance(_trans.position, obj.transform.position) < 0.2f)
            {
                listBrick.Remove(obj);
                Destroy(obj);
            }
        }
    }

    public Sprite GetSpriteByLife(int _life)
    {
        // The life value is used directly as the sprite index, so it must be within the number of
        // sprites loaded in Awake.
        return sprBricks[_life];
    }

    /// <summary>
    /// Acts only during PLAY; the ball is destroyed after 0.5 s, and losing the last counted ball
    /// ends the game.
    /// </summary>
    public void ReduceBall(GameObject obj)
    {
        if (state != enumState.PLAY) return;

        listBall.Remove(obj);
        Destroy(obj, 0.5f);

        miBallCount--;

        if (miBallCount < 1)
            GameOver();
    }

    /// <summary>
    /// Unlists a ball without touching miBallCount, so it never triggers a game over.
    /// </summary>
    public void RemoveBall(GameObject obj)
    {
        if (state != enumState.PLAY) return;

        listBall.Remove(obj);
        Destroy(obj, 0.5f);
    }

    public void LaunchGuideMissile()
    {
        // With no brick left, as during the clear sequence, there is no target.
        if (listBrick.Count < 1)
            return;

        // Starting from 3, the label shows 2 and then 1, and the third launch hides the button.
        miGuideMissileCount--;
        if(miGuideMissileCount <= 0)
        {
            btnGuideMissile.gameObject.SetActive(false);
        }
        else
        {
            txtGuideMissile.text = miGuideMissileCount.ToString();
        }

        // The target is a random remaining brick.
        int randomIndex = UnityEngine.Random.Range(0, listBrick.Count);
        scriptPaddle.LaunchGuideMissile(((GameObject)listBrick[randomIndex]).transform.position);
    }

    /// <summary>
    /// The grey camera replaces the main one during a slow-motion pause, and the swapped names are
    /// restored in DelayEnding. A 1 s shake plays before the ending popup is shown.
    /// </summary>
    public void GameOver()
    {
        if (mbGameOver)
            return;

        mbGameOver = true;

        state = enumState.GAMEOVER;

        objCamMain.SetActive(false);
        objCamGray.SetActive(true);

        objCamGray.name = "Main Camera";
        objCamMain.name = "Copy Camera";

        scriptPaddle.SetDestroy();
        
        StartShake(1f);

        Invoke("DelayEnding", DELAY_SLOW_MOTION);
    }

    void DelayEnding()
    {
        // The best score is saved before ClearScreen wipes the play objects.
        DataManager.Instance.SetBestScore(miScore);

        objCamMain.SetActive(true);
        objCamGray.SetActive(false);

        objCamGray.name = "Copy Camera";
        objCamMain.name = "Main Camera";

        CheckVisible(false);
        
        ClearScreen();

        scriptTimer.PauseTimer();

        popGameOver.SetActive(true);
        // mbGameOver is already true, so this call returns immediately.
        SetNext();
    }

    /// <summary>
    /// The level counts as cleared when no bricks are listed or when every remaining brick is gray,
    /// so gray bricks never need to be broken.
    /// </summary>
    public void CheckClear()
    {
        if (mbGameOver)
            return;

        if (listBrick.Count < 1)
        {
            Clear();
            return;
        }

        foreach (GameObject item in listBrick)
        {
            if(false == item.GetComponent<Blocks>().isGray)
                return;
        }

        Clear();
    }

    void Clear()
    {
        SoundManager.Instance.PlayEffect(enumSound.NEXT);

        scriptTimer.PauseTimer();

        // Sets the same flag as GameOver so that a ball lost during the clear sequence cannot also
        // end the game.
        mbGameOver = true;

        state = enumState.CLEAR;

        objCamMain.SetActive(false);
        objCamBlur.SetActive(true);
        
        objCamBlur.name = "Main Camera";
        objCamMain.name = "Copy Camera";

        // 워프효과 초기화
        objWarpSuper.SetActive(false);
        objWarpClear.SetActive(true);

        clonePaddle.SendMessage("Flight");

        // Slow motion: with timeScale at 0.25, the DelayClear call waits 4 times its delay in real
        // time.
        Time.timeScale = 0.25f;

        Invoke("DelayClear", DELAY_SLOW_CLEAR);
    }

    void DelayClear()
    {
        // 점수 입력
        DataManager.Instance.SetBestScore(miScore);

        objCamMain.SetActive(true);
        objCamBlur.SetActive(false);

        // 슬로우 모션 효과 초기화
        objCamBlur.name = "Copy Camera";
        objCamMain.name = "Main Camera";

        // 슬로우 모션 초기화
        Time.timeScale = 1f;

        ClearScreen();

        popClear.SetActive(true);

        CheckVisible(false);

        SetNext();
    }

    public void InitHitCount()
    {
        miHitCount = 0;
    }

    public int GetCurrentScore()
    {
        return miScore;
    }

    public void ShowLifeBar()
    {
        // The first call only shows the bar; later calls send AddLife to it.
        if (objLifeBar.activeSelf == true)
            objLifeBar.SendMessage("AddLife");
        else
            objLifeBar.SetActive(true);
    }

    public void AddWallCount()
    {
        miWallHitCount++;
    }

    public void InitWallCount()
    {
        miWallHitCount = 0;
    }

    public void ResetNuclear()
    {
        mbNuclear = false;
    }

    /// <summary>
    /// Books every listed brick whose color matches, frees the nuclear slot, and starts a 3 s shake
    /// and explosion sound after 5 s.
    /// </summary>
    public void SetTimeBomb(int _color)
    {
        foreach (GameObject obj in listBrick)
        {
            Blocks script = obj.GetComponent<Blocks>();

            if (_color == script.GetColor())
                script.SendMessage("BombBooking");
        }

        mbNuclear = false;
        SoundManager.Instance.PlayEffect(enumSound.COUNTDOWN);

        StartTimerShaker(5f, 3f);
    }

    /// <summary>
    /// True only after three or more wall hits since the last InitWallCount.
    /// </summary>
    public bool NeedSpeedUp()
    {
        if (miWallHitCount > 2)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Both the explosion sound and the shake start after _delay; shake lasts _time in scaled
    /// seconds.
    /// </summary>
    public void StartTimerShaker(float _delay, float _time)
    {
        shake = _time;
        
        Invoke("DelaySoundExplosion", _delay);
        InvokeRepeating("Shake", _delay, 0.01f);
    }

    public void DelaySoundExplosion()
    {
        SoundManager.Instance.PlayEffect(enumSound.EXPLOSION);
    }

    public void StartShake(float _time)
    {
        SoundManager.Instance.PlayEffect(enumSound.EXPLOSION);
        shake = _time;
        InvokeRepeating("Shake", 0f, 0.01f);
    }

    /// <summary>
    /// Each call offsets the camera by a random point within shakeAmount of the rest position, and
    /// shake drops by deltaTime times decreaseFactor. With 1 s and factor 1, this lasts about one
    /// second, then the camera is reset and the repeat is cancelled.
    /// </summary>
    void Shake()
    {
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
            CancelInvoke("Shake");
        }
    }

	void Update ()
    {
        // Escape closes the game from an end popup, opens the pause popup, or closes it when it is
        // open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 클리어와 게임오버 -> 광고 시작
            if (popClear.activeSelf || popGameOver.activeSelf)
            {
                // Third Alarm
                UModule.instance.SetAlarmThreeDays(string.Format(TransLoader.Instance().GetStringAtIndex(12), DataManager.miUserLevel + 1));
                ADInfo.Instance.FastExit();
            }
            // 일시중지 팝업을 보이지 않을 때 팝업을 보인다.
            else if(popPause.activeSelf == false)
            {
                Time.timeScale = 0f;

                scriptTimer.PauseTimer();

                popPause.SetActive(true);

                CheckVisible(false);
            }
            // 일시중지 팝업을 보일 때 팝업을 닫는다.
            else if(popPause.activeSelf == true)
            {
                Time.timeScale = 1;
                // Time is restored first because a delayed Invoke would never fire while timeScale
                // is 0.
                Invoke("DelayCall", 0.3f);
            }
        }
	}

    void DelayCall()
    {
        HidePause();
    }

    /// <summary>
    /// Removes every missile- and item-tagged object, all listed bricks and balls, the life bar,
    /// the paddle and the item icons, leaving only the popups.
    /// </summary>
    void ClearScreen()
    {
        // 오브젝트 제거
        GameObject[] missiles = GameObject.FindGameObjectsWithTag("Missile");

        foreach (GameObject obj in missiles)
            Destroy(obj);

        GameObject[] items = GameObject.FindGameObjectsWithTag("Item");

        foreach (GameObject obj in items)
            Destroy(obj);

        foreach (GameObject obj in listBrick)
            Destroy(obj);
        listBrick.Clear();

        foreach (GameObject obj in listBall)
            Destroy(obj);
        listBall.Clear();

        objLifeBar.SetActive(false);

        Destroy(clonePaddle);

        ItemInfo.instance.HideAllItem();
    }

    /// <summary>
    /// Reloads the pattern and adds a full new set of bricks without clearing listBrick, so any
    /// bricks already listed stay listed.
    /// </summary>
    public void RedrawBricks()
    {
        PatternLoader.Instance().Load(DataManager.miCurrentStage, DataManager.miCurrentLevel);
        miaPattern = PatternLoader.Instance().GetMapData();
        MakeBricks();
    }

    public int GetRecord()
    {
        return scriptTimer.GetElapsedTime();
    }
}

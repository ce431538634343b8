/*
 * Builds a brick layout from a loaded pattern and lets the user step through the levels of one
 * stage. Awake loads the brick sprites. Start asks PatternLoader for the pattern of the current
 * stage and level, MakeBricks turns each nonzero cell into a brick parented to this object, and
 * ShowInfo prints a debug summary. The left and right buttons change the shared
 * DataManager.miCurrentLevel, destroy the current bricks and rebuild them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;
using UnityEngine.SceneManagement;

public class MapGenerator : MonoBehaviour {

    public Text txtDebug;
    public GameObject pfBricks;
    private int[] miaPattern;
    private Sprite[] sprBricks;
    private ArrayList listBricks;
    /// <summary>
    /// Time of the last exit press; 0 means no press is pending.
    /// </summary>
    private float lastTime = 0;
    public int miStage = 0;

	// Use this for initialization
	void Awake () {
        // Runs in Awake so the list and sprites exist before Start calls StartDisplay.
        Init();
	}

    void Start()
    {
        StartDisplay();
    }

    void Init()
    {
        listBricks = new ArrayList();
        sprBricks = Resources.LoadAll<Sprite>("Game/block");
    }

    public void StartDisplay()
    {
        PatternLoader.Instance().Load(miStage, DataManager.miCurrentLevel);
        miaPattern = PatternLoader.Instance().GetMapData();
        MakeBricks();
    }

    public Sprite GetSpriteByLife(int _life)
    {
        // A life of 1 to 4 picks sprites 0 to 3, and any life above 4 shares sprite 4.
        if (_life > 4) return sprBricks[4];
        return sprBricks[_life - 1];
    }

    void MakeBricks()
    {
        // The 460 cells form 23 columns by 20 rows. For example, cell 47 is column 1, row 2,
        // placed at x = -2.558, y = 3.06.
        for (int i = 0; i < 460; i++)
        {
            if (miaPattern[i] != 0)
            {
                GameObject go = Instantiate(pfBricks, new Vector2(-2.814f + ((0.256f) * (i % 23)), 3.56f + ((-0.25f) * (i / 23))), Quaternion.identity);
                go.transform.parent = transform;
                listBricks.Add(go);
                Blocks bs = go.GetComponent<Blocks>();
                // Only positive cells are passed to Init, but a negative cell still gets a brick.
                if (miaPattern[i] > 0)
                {
                    bs.Init(miaPattern[i]);
                }
            }
        }
        ShowInfo();
    }

    void RemoveAll()
    {
        foreach (GameObject go in listBricks)
        {
            Destroy(go);
        }
        listBricks.Clear();
    }

    public void ButtonLeft()
    {
        DataManager.miCurrentLevel--;
        if (DataManager.miCurrentLevel < 0) DataManager.miCurrentLevel = 0;
        // The old bricks are removed first so that the list, and the count in ShowInfo, hold only
        // the new level.
        RemoveAll();
        StartDisplay();
    }

    public void ButtonRight()
    {
        DataManager.miCurrentLevel++;
        // Clamps to the last level of this stage.
        if (DataManager.miCurrentLevel >= G.COUNT_PER_STAGE[miStage]) DataManager.miCurrentLevel = G.COUNT_PER_STAGE[miStage] - 1;
        RemoveAll();
        StartDisplay();
    }

    public void ButtonExit()
    {
        // A second press within 5 seconds loads Stage. For example, presses at 10.0 and 13.2
        // differ by 3.2, so the scene loads. A later press restarts the window and shows the toast
        // again.
        if(lastTime == 0)
        {
            lastTime = Time.time;
            UModule.instance.ShowToast("Press Back One More Time To Main");
        }
        else
        {
            Debug.Log("last : current = " + lastTime + " : " + Time.time);
            if((Time.time - lastTime) < 5.0f)
            {
                SceneManager.LoadScene("Stage");
            }
            else
            {
                lastTime = Time.time;
                UModule.instance.ShowToast("Press Back One More Time To Main");
            }
        }
    }

    public void ShowInfo()
    {
        StringBuilder sb = new StringBuilder();
        // Preferences are loaded on demand before the map lists are read.
        if (!DataManager.mbLoaded)
            DataManager.Instance.LoadPref();
        sb.Append("Map Index : " + miStage + ", " + DataManager.miCurrentLevel);
        sb.Append("\n");
        sb.Append("Total Block : " + listBricks.Count);
        sb.Append("\n");
        sb.Append(DataManager.Instance.GetMapList());
        sb.Append("\n");
        sb.Append(DataManager.Instance.GetUnUsedList());
        txtDebug.text = sb.ToString();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            RealApplicationQuit();
        }
    }

    public void RealApplicationQuit()
    {
        // Uses the current Android activity to move the app to the background and then finish it.
        AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject _activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
        _activity.Call<bool>("moveTaskToBack", true);
        _activity.Call("finish");
    }
}

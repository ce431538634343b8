/*
 * Shows one stage's levels as pages of 25 buttons in a 5 by 5 grid, with up to four page buttons
 * beneath. InitPage opens the page that holds DataManager.miCurrentLevel, places and shows the
 * page buttons, highlights the current one, and creates the 25 level objects once. Later page
 * changes, through PageMove or a direct SetPage call, re-initialize those same objects for the new
 * page instead of creating new ones. Each level's Init gets true when it, or the level before it,
 * holds a record, and false otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuLevel : MonoBehaviour
{
    public GameObject pfLevel;
    private int idxButtonStartPos;

    /// <summary>
    /// Number of page buttons; it matches the four slots in POS_BUTTON.
    /// </summary>
    private int PAGE_BUTTON_COUNT = 4;

    /// <summary>
    /// Horizontal local positions for the page buttons, from left to right.
    /// </summary>
    private float[] POS_BUTTON = new float[4] {-120, -40, 40, 120 };

    private int miMaxPage;
    public Text txtSubTitle;
    private int miPage;

    public Button[] buttonPage;

    /// <summary>
    /// Holds the 25 level objects, which are reused for every page.
    /// </summary>
    public ArrayList listLevels;

    void Start()
    {
        InitPage();
    }

    void InitPage()
    {
        listLevels = new ArrayList();
        txtSubTitle.text = G.STAGE_NAME[DataManager.miCurrentStage];
        // There are 25 levels per page, so level 37 opens page 1.
        miPage = DataManager.miCurrentLevel / 25;
        SetPageButton();
        SetPageIndex();
        MakeLevelButton();
    }

    void SetPageButton()
    {
        //초기화 해주어야한다.
        miMaxPage = G.COUNT_PER_STAGE[DataManager.miCurrentStage] / 25 + (G.COUNT_PER_STAGE[DataManager.miCurrentStage] % 25 > 0 ? 1 : 0);
        // miMaxPage is the page count rounded up, so 60 levels give 2 + 1 = 3 pages. The active
        // buttons then fill the rightmost slots: the start index is 4 - 3 = 1, so they sit at -40,
        // 40 and 120. Slot indexes stay within 0..3 only while miMaxPage is at most
        // PAGE_BUTTON_COUNT.
        idxButtonStartPos = PAGE_BUTTON_COUNT - miMaxPage;
        int count = 0;
        foreach (Button b in buttonPage)
        {
            if (count < miMaxPage)
            {
                b.gameObject.SetActive(true);
                b.transform.localPosition = new Vector3(POS_BUTTON[idxButtonStartPos], -387, 0);
            }
            else
            {
                // Buttons past the last page are hidden.
                b.gameObject.SetActive(false);
            }
            idxButtonStartPos++;
            count++;
        }
    }

    void MakeLevelButton()
    {
        // This page covers level indexes startPos to endPos - 1, with endPos clipped to the
        // stage's level count.
        int startPos = miPage * 25;
        int endPos = (miPage * 25) + 25;
        if (endPos > G.COUNT_PER_STAGE[DataManager.miCurrentStage]) endPos = G.COUNT_PER_STAGE[DataManager.miCurrentStage];
        Debug.Log("Start : End = " + startPos + " : " + endPos);
        int count = 0;
        // All 25 are made so later pages can reuse them; those past the stage's last level hide.
        for (int i = startPos; i < startPos + 25; i++)
        {
            // The column comes from i % 5, which equals count % 5 because startPos is a multiple
            // of 25, and the row comes from count / 5. For example, slot 7 on any page sits in
            // column 2, row 1, at x = 0, y = 1.6.
            GameObject go = Instantiate(pfLevel, new Vector2(-2.24f + ((1.12f) * (i % 5)), 3.0f + ((-1.4f) * (count / 5))), Quaternion.identity);
            listLevels.Add(go);
            go.transform.parent = transform;
            ButtonLevel bl = go.GetComponent<ButtonLevel>();
            // Init gets false only when this level and the one before it both hold NO_RECORD;
            // level 0 always gets true.
            if (DataManager.playerData.stage[DataManager.miCurrentStage, i] == DataManager.NO_RECORD)
            {
                if (i > 0)
                {
                    if (DataManager.playerData.stage[DataManager.miCurrentStage, i - 1] == DataManager.NO_RECORD)
                    {
                        bl.Init(i, DataManager.playerData.stage[DataManager.miCurrentStage, i], false);
                    }
                    else
                    {
                        bl.Init(i, DataManager.playerData.stage[DataManager.miCurrentStage, i], true);
                    }
                }
                else
                {
                    bl.Init(i, DataManager.playerData.stage[DataManager.miCurrentStage, i], true);
                }
            }
            else
            {
                bl.Init(i, DataManager.playerData.stage[DataManager.miCurrentStage, i], true);
            }
            go.SetActive(i < endPos);
            count++;
        }
    }

    /// <summary>
    /// A right swipe goes to the previous page and a left swipe to the next; the page is clamped to
    /// the stage's pages, 0..miMaxPage - 1.
    /// </summary>
    public void PageMove(Swipe _direction)
    {
        if (_direction == Swipe.Right)
        {
            miPage--;
            if (miPage < 0) miPage = 0;
            SetPage(miPage);
        }
        else if (_direction == Swipe.Left)
        {
            miPage++;
            if (miPage > miMaxPage - 1) miPage = miMaxPage - 1;
            SetPage(miPage);
        }
    }

    /// <summary>
    /// Unlike PageMove, this does not clamp, so _idx must be a valid page for the stage.
    /// </summary>
    public void SetPage(int _idx)
    {
        miPage = _idx;
        SetPageIndex();
        SetLevelButton();
    }

    void SetLevelButton()
    {
        int startPos = miPage * 25;
        int endPos = (miPage * 25) + 25;
        if (endPos > G.COUNT_PER_STAGE[DataManager.miCurrentStage]) endPos = G.COUNT_PER_STAGE[DataManager.miCurrentStage];
        Debug.Log("Start : End = " + startPos + " : " + endPos);
        // count walks the level indexes startPos to startPos + 24 alongside the 25 reused objects.
        // The objects keep their grid positions, so only their data and visibility change.
        int count = startPos;
        foreach (GameObject go in listLevels)
        {
            ButtonLevel bl = go.GetComponent<ButtonLevel>();
            // Same rule as in MakeLevelButton: Init gets false only when this level and the
            // previous one both hold NO_RECORD.
            if (DataManager.playerData.stage[DataManager.miCurrentStage, count] == DataManager.NO_RECORD)
            {
                if (count > 0)
                {
                    if (DataManager.playerData.stage[DataManager.miCurrentStage, count - 1] == DataManager.NO_RECORD)
                    {
                        bl.Init(count, DataManager.playerData.stage[DataManager.miCurrentStage, count], false);
                    }
                    else
                    {
                        bl.Init(count, DataManager.playerData.stage[DataManager.miCurrentStage, count], true);
                    }
                }
                else
                {
                    bl.Init(count, DataManager.playerData.stage[DataManager.miCurrentStage, count], true);
                }
            }
            else
            {
                bl.Init(count, DataManager.playerData.stage[DataManager.miCurrentStage, count], true);
            }
            // Slots past the stage's last level are hidden. For example, on page 2 of a 60-level
            // stage only 10 stay shown.
            if (count < endPos)
            {
                go.SetActive(true);
            }
            else
            {
                go.SetActive(false);
            }
            count++;
        }
    }

    void SetPageIndex()
    {
        int count = 0;
        foreach (Button b in buttonPage)
        {
            // Only the current page's label turns white; all others, hidden ones included, turn
            // gray.
            if (count == miPage)
            {
                b.GetComponentInChildren<Text>().color = Color.white;
            }
            else
            {
                b.GetComponentInChildren<Text>().color = Color.gray;
            }
            count++;
        }
    }

    public void ButtonBack()
    {
        SceneManager.LoadScene("Stage");
    }
}

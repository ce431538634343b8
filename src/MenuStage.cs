/*
 * Drives the stage menu. On Start it shows the total time of each of three stages, read from
 * DataManager by index 0, 1 and 2 and formatted by U.GetStringTimeHour. Picking a stage stores its
 * index in DataManager.miCurrentStage before loading the Level scene, whose menu reads that value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuStage : MonoBehaviour 
{
    public Text txtNumber;
    public Text txtAlphabet;
    public Text txtFlag;

    void Start()
    {
        InitStageTime();
    }

    void InitStageTime()
    {
        int timeNumber = DataManager.Instance.GetTotalTime(0);
        int timeAlpha = DataManager.Instance.GetTotalTime(1);
        int timeFlag = DataManager.Instance.GetTotalTime(2);

        txtNumber.text = U.GetStringTimeHour(timeNumber);
        txtAlphabet.text = U.GetStringTimeHour(timeAlpha);
        txtFlag.text = U.GetStringTimeHour(timeFlag);
    }

    public void SelectStage(int _stage)
    {
        DataManager.miCurrentStage = _stage;
        SceneManager.LoadScene("Level");
    }

    public void ButtonComming()
    {
        
    }

    public void ButtonBack()
    {
        SceneManager.LoadScene("Intro");
    }
}

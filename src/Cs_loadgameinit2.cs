/*
 * Builds a stage-select grid of 30 buttons for the selected level, but only when the saved
 * difficulty is "E". Stages up to the saved clear count get open buttons and later ones get locked
 * buttons. Start reads progress from PlayerPrefs and the level manager, then lays out two
 * side-by-side blocks of 3 columns by 5 rows. Open buttons send their clicks to btnMessageTarget.
 * OnOpenStageClick saves the clicked stage and loads main2, and Escape returns to GT2_loadlevel.
 */
using UnityEngine;

public class Cs_loadgameinit2 : MonoBehaviour
{
    private int clearstage;
    private string difficulty;
    private int level;
    private int selectedLevel;
    public static int curlevel = 1;

    public static int curstage;

    public UIDraggableCamera viewCamera;
    public UILabel   levelNum;
    public GameObject opengame;
    public GameObject lockgame;
    public GameObject parent;
    public GameObject btnMessageTarget;

    private bool firstopen = true;
    private Cs_CubeManager cubeMng;

    private Cs_LevelMgr2 levelmgr = null;
    void Start()
    {
        cubeMng = Cs_CubeManager.getInstance();
        selectedLevel = PlayerPrefs.GetInt("GT2_SelectedLevel",1);
        levelNum.text = selectedLevel + "";

        levelmgr =Cs_LevelMgr2.getInstance();
        curlevel = levelmgr.getCurLevel();
        curstage = levelmgr.getTargetStage();
        
        difficulty = PlayerPrefs.GetString("Difficulty");

        // A missing difficulty becomes "E". Any other value skips building the grid entirely.
        if (string.IsNullOrEmpty(difficulty))
        {
            difficulty = "E";
        }
        if (difficulty == "E")
        {
            clearstage = PlayerPrefs.GetInt("EasyClearStage", 0); 

            // Integer division by 30 stages per level, so a clearstage of 65 gives level 2, which
            // is saved as GT2_Level 3.
            level = clearstage/30; 

            Debug.Log("level = "+ (level +1));
            PlayerPrefs.SetInt("GT2_Level", level + 1); 

            if (level < selectedLevel)
            {
                firstopen = false;
            }
            Debug.Log("clearstage:" + clearstage);
            GameObject game = null;
            float x_space = 0.13f;
            float y_space = -0.1f; 
            float scale = 0.23f;
            float x_plus = 0.4f;
            float yplus = 2.95f;
            for (int i = 0; i < 30; i++)
            {
                // Stages are counted from zero across all levels. With selectedLevel 2 and
                // clearstage 35, i runs 0 to 5 open (stages 31 to 36), so one stage past the
                // cleared count stays playable.
                if ((selectedLevel-1) * 30 + i <= clearstage)
                {
                    // i%3 picks the column, i%15/3 the row, and i/15 shifts the second fifteen 0.4
                    // right; i=17 gives x=0.66, y=2.95.
                    game = Instantiate(opengame, new Vector3(i%3 * x_space + i/15*x_plus, i%15/3 * y_space+yplus, 0), Quaternion.identity) as GameObject;

                    string fullDifficulty = Cs_CubeManager.getFullDifficultyStr(difficulty);

                    // The star key uses curlevel from the level manager rather than selectedLevel.
                    int starscore = PlayerPrefs.GetInt("GT2_starscore"+curlevel+"-"+(i+1), 0);

                    Cs_loadgameclick2 gameclick = game.GetComponent("Cs_loadgameclick2") as Cs_loadgameclick2;
                    // The button starts the stage it unlocks, on the same base as the unlock test.
                    gameclick.init((selectedLevel-1)*30+i+1, starscore);
                    Debug.Log((selectedLevel-1)*30 + i+1 + ", "+ starscore);

                    UIButtonMessage btnMsg = game.GetComponent("UIButtonMessage") as UIButtonMessage;
                    btnMsg.target = btnMessageTarget;

                    // Child 1 of the open prefab must hold the UILabel that shows the stage number
                    // within the level.
                    game.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = (i + 1) + "";
                }
                else
                {
                    game = Instantiate(lockgame, new Vector3(i%3 * x_space + i/15*x_plus, i%15/3 * y_space+yplus, 0), Quaternion.identity) as GameObject;
                }

                // Both prefabs need a UIDragCamera so dragging any button scrolls viewCamera.
                UIDragCamera dragcam = game.GetComponent("UIDragCamera") as UIDragCamera;
                dragcam.draggableCamera = viewCamera;

                game.transform.parent = parent.transform;
                // Scale is set after parenting, so 0.23 is relative to the parent.
                game.transform.localScale = new Vector3(scale, scale, 1);
                
            }

        }
    }


    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("GT2_loadlevel");
        }
    }

    void OnOpenStageClick()
    {
        Debug.Log("Clicked "+UICamera.hoveredObject);

        // The clicked object must carry Cs_loadgameclick2, whose targetstage was set by init in
        // Start.
        Cs_loadgameclick2 gameclicked =UICamera.hoveredObject.GetComponent("Cs_loadgameclick2") 
                                        as Cs_loadgameclick2;

        Debug.Log("targetstage = "+gameclicked.targetstage);

        Debug.Log("game click!");
        
        PlayerPrefs.SetInt("GT2_TargetStage",gameclicked.targetstage);
        Application.LoadLevel("main2");
    }
}

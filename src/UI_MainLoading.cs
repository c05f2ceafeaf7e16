/*
 * Shows a loading screen while the UIMain scene loads in the background. Start begins the async
 * load with scene activation held back, and each Update spins a circle sprite and moves a
 * displayed percentage toward the real load progress. Once the displayed value passes 99, the
 * scene is allowed to activate, so the bar fills before the switch happens.
 */
using UnityEngine;
using System.Collections;

public class UI_MainLoading : MonoBehaviour
{

    private AsyncOperation async;
    private string levelName = "UIMain";

    private UILabel labelSpeed;
    private UILabel labelProgress;
    private int speed = 0;    //速度
    private int oldSpeed;

    private UISprite ProgressSprite;    //进度条

    private UITexture logoBg;
    private UITexture assasion;
    private UILabel labelInfo;

    private GameObject circleBg;
    private int angleSpeed = 0;

    public UITexture migulogo;
    public UITexture norlogo;

    void Awake()
    {
        ProgressSprite = transform.Find("progress_max").gameObject.GetComponent<UISprite>();
        labelInfo = transform.Find("jindu").gameObject.GetComponent<UILabel>();
        circleBg = transform.Find("bigCircle").gameObject;
        gl.MainloadingOver = true;
        migulogo.enabled = MM.IsMigu();
        norlogo.enabled = !MM.IsMigu();
    }

    void handleProgress()
    {
        // Nothing happens once the display reaches 100, or on frames before the coroutine has
        // created the load operation.
        if (speed == 100 || async == null)
            return;
        
        int progress = (int)(async.progress * 100);

        // The display gains 2 per frame while it is behind the real progress and 1 per frame while
        // it is not. A Unity load held from activation stops reporting near 0.9, so the one-step
        // creep is what carries the display from about 90 to 100. With progress held at 90, the
        // frames give 91, 92 and so on up to 100.
        if (speed < progress)
        {
            speed += 2;
        }
        if (speed == oldSpeed)
        {
            speed += 1;
            speed = speed > 100 ? 100 : speed;
        }
        if (speed > 99)
        {
            async.allowSceneActivation = true;
        }

        oldSpeed = speed;

        // Dividing by 99 means the bar is full at 99%.
        ProgressSprite.fillAmount = speed / 99f;
        labelInfo.text = speed + "%";
    }

    int frameCount = 0;

    void Update()
    {
        ++frameCount;
        if (frameCount > 2)
        {

            // Every third frame the circle turns a further 40 degrees.
            angleSpeed -= 40;

            frameCount = 0;
        }



        circleBg.transform.rotation = Quaternion.Euler(0, 0, angleSpeed);
        handleProgress();
    }

    void Start()
    {
        if(AudioManger.instance != null)
        {
			AudioManger.instance.PlayBackAudio(AudioCfg.BackMusic.loadingSoundPath, true, 1f);   
		}
        StartCoroutine(loadScene());
    }


    IEnumerator loadScene()
    {
        async = Application.LoadLevelAsync(levelName);
        // Activation is held back here so that handleProgress decides when the new scene replaces
        // this one.
        async.allowSceneActivation = false;
        yield return async;
    }
}

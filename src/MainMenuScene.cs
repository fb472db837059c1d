/*
 * Runs the main menu scene. On Android, Start shows an AdMob banner and interstitial and
 * initializes the other ad networks. The static IsgameStarted flag picks the route. On the first
 * visit a splash image pulses for two seconds before SetMainMenu hides it. On later visits the
 * image is hidden at once. Both routes end in SetReferences, which clones the menu prefab and
 * alternates the video ad between Unity Ads and AdColony using a PlayerPrefs key. Every button
 * handler plays the click clip through this object's AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour
{
    public GameObject Play;
    public GameObject Exit;

    public Camera ControllerCamera;
    RaycastHit hit;

    public AudioClip click;

    public GameObject ExitDialoge;

    public GameObject Yes;
    public GameObject No;
    bool isActive;


    /// <summary>
    /// Static, so it keeps its value across scene loads for the life of the process; once set,
    /// returning to this scene skips the splash.
    /// </summary>
    public static bool IsgameStarted = false;



    public Image spriterenderer;
    public Color mainColor;
    public Color secondcolor;
    public GameObject Mainmenu;
    public GameObject MoreApps;

    GameObject mainmenuclone;

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
            AdmobAd.Instance().ShowBannerAd();

            AdmobAd.Instance().ShowInterstitialAd();

          adstest.Instance.InitializeUnityAds(false);
            adstest.Instance.InitializeAdsColony();
            adstest.Instance.InitChartboost();
            adstest.Instance.InitLeadbolt();

        }



        mainColor = Color.white;
        // Opaque white with alpha 153/255, about 0.6, so the splash fades toward 60% opacity.
        secondcolor = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 153 / 255.0f);

        if (!IsgameStarted)
        {
            // Invoke finds the method by its name string, so renaming SetMainMenu breaks this call
            // without a compile error.
            Invoke("SetMainMenu", 2f);

        }
        if (IsgameStarted)
        {


            spriterenderer.gameObject.SetActive(false);
            SetReferences();



        }
    }

    void Update()
    {
        if (!IsgameStarted)
        {

            // PingPong on Time.time * 0.5 runs 0 to 1 in two seconds and back again, so the alpha
            // moves from 1 to 0.6 and back every four seconds.
            spriterenderer.material.color = Color.Lerp(mainColor, secondcolor, Mathf.PingPong(Time.time * 0.5f, 1.0f));


        }
        if (IsgameStarted)
        {

        }
    }

    public void MoreAppsLink()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        Debug.Log("Called");
    }

    public void Playbutton()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.LoadLevel(1);
    }
    public void Exitbutton()
    {


        ExitDialoge.SetActive(true);
        isActive = true;

        GetComponent<AudioSource>().PlayOneShot(click);

    }
    public void Onyesclick()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.Quit();


    }
    public void On_noClick()
    {
        isActive = false;

        GetComponent<AudioSource>().PlayOneShot(click);

        ExitDialoge.SetActive(false);

    }

    public void Button_Rateus()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("market://details?id=com.example.sniper.shooter");
    }


    void SetReferences()
    {

        // The clone is kept in mainmenuclone because Loading_event needs it later, so that handler
        // only works after this method has run.
        mainmenuclone = (GameObject)Instantiate(Mainmenu, Mainmenu.transform.position, Mainmenu.transform.rotation);

        mainmenuclone.SetActive(true);




        // GetInt returns 0 for a missing key, which equals None, so the first run shows Unity Ads.
        // The value then alternates: None leads to Unity Ads and stores Interstitial, and
        // Interstitial leads to AdColony and stores None.
        if (PlayerPrefs.GetInt("vid_Ads") == (int)ADCVideoZoneType.None)
        {


            // adstest is not a MonoBehaviour, so its coroutines run on this object and stop if it
            // is destroyed.
            StartCoroutine(adstest.Instance.displayunityads());



            PlayerPrefs.SetInt("vid_Ads", (int)ADCVideoZoneType.Interstitial);
        }

        else
        {


            StartCoroutine(adstest.Instance.DisplayColonyAds());
            PlayerPrefs.SetInt("vid_Ads",(int)ADCVideoZoneType.None);
        }
    }
    void SetMainMenu()
    {
        // Set before SetReferences so that Update stops driving the splash colour.
        IsgameStarted = true;



        // Resets the colour the Update lerp left on the material.
        spriterenderer.material.color = Color.white;
        spriterenderer.gameObject.SetActive(false);
        SetReferences();
    }

    public void Loading_event()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        // The child index path depends on the prefab's hierarchy order. It hides child 3 and shows
        // child 2 under the clone's first child.
        mainmenuclone.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
        mainmenuclone.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
    }
}

/*
 * Drives the level-select menu. The "levels" preference gives how many levels are unlocked, and
 * lock icons cover the rest. A level button sets temp and its preview image. Select, for an
 * unlocked level, stores scene temp+3 and types that level's objective one character at a time.
 * Button_ok then loads the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class LevelSelectionScript : MonoBehaviour
{
    
    int CurrentlevelNumber;// level number to load
    int unlocklevel;// gets currentscene number to unlock level select
	[HideInInspector]
	public int temp;
	int previous;
	public Transform[] locks;
    public Sprite[] levelsprites;
    public Image levelImage;
    
    public GameObject BackButton;
    public GameObject Loading;
    public AudioClip Click;
	
	public Transform objective;
	
	public TextAsset textasset;
	int counter;
	String[] objectives;
	
    void Start()
    {
	// On a first run only level index 0 is unlocked.
	if(	PlayerPrefs.GetInt("levels",0)==0)
			PlayerPrefs.SetInt ("levels" ,1) ;
			
          unlocklevel = PlayerPrefs.GetInt("levels");// update on first load up
		  
		if(Application.platform == RuntimePlatform.Android)
			{
				AdmobAd.Instance().LoadInterstitialAd(false);
			}
		
        SetLock();// locks future levels
		
		
		
		textasset=(TextAsset)Resources.Load("Objectives", typeof(TextAsset));
	    // One objective per line; line index matches the button index t.
	    objectives =textasset.text.Split('\n');
		previous=0;
	
    }
	
	
	 void Update ()
     {
          if (Input.GetKey(KeyCode.Escape))
          {
		        if(objective.gameObject.activeSelf)
					objective.gameObject.SetActive(false);
				
				// Stops typing, so clearing the text leaves no characters added afterwards.
				StopAllCoroutines();
				objective.GetChild(0).gameObject.GetComponent<Text>().text=string.Empty;
          }
     }
    //------------------------------
    // CALLED WHEN EVERY LEVEL BUTTON IS CLICKED TO CHANGE THE SELECTION
    //------------------------------
    public void CheckLevelIslocked(int t)
    {
        levelImage.sprite = levelsprites[t];
        GetComponent<AudioSource>().PlayOneShot(Click);
        
		    temp=t;
    }   
    //-----------------------------
    // Select Level
    //-----------------------------
    public void Select()
    {
		GetComponent<AudioSource>().PlayOneShot(Click);
		// Restarts typing at the first character; StopAllCoroutines below ends any earlier typing.
		counter=0;
        // With "levels" at 2, only indexes 0 and 1 pass.
        if (temp < unlocklevel)
        {
					// second scene is shop ,so temp gets incremented
			
			PlayerPrefs.SetInt("level",temp+3);
			PlayerPrefs.Save();
			
			objective.gameObject.SetActive(true);
			
		  StopAllCoroutines();
		  StartCoroutine(TypeWriter());
        
		}
        
    }
	
	
	
	public void Button_ok()
	{
		Loading.SetActive(true);// loading dialog
		Application.LoadLevel(temp+3);
	}
	
	
	
	
	 IEnumerator TypeWriter()
	 {
	      String l=objectives[temp];
		
		  while (counter<l.Length)
		  {
		        
			    objective.GetChild(0).gameObject.GetComponent<Text>().text+=l[counter];
		      
		        counter++;
		  
			    yield return new WaitForSeconds(.1f); // time between every character
		  }
		
		
		
	 }
	 
	  //---------------------
    // Level Back Button
    //---------------------
    public void Back()
    {
		GetComponent<AudioSource>().PlayOneShot(Click);
        Application.LoadLevel(0);
    }

    //-------------------------------------------
    // Function to lock future  levels
    //-------------------------------------------
    public void SetLock()
    {
        // With 2 unlocked and 10 locks, locks 2 through 9 are shown.
        for (int i = unlocklevel; i < locks.Length; i++)
        {
            locks[i].gameObject.SetActive(true);
        }
    }
    
   

}

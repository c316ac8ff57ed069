/*
 * Signs the player in to Google Play Games through Unity's Social API, then reports the locally
 * stored "Score" from PlayerPrefs to one leaderboard and five score-threshold achievements. The
 * two show methods first push the current score, then open the platform's built-in UI. Both
 * reporting methods act only when the local user is authenticated. When signed out, the
 * leaderboard path starts a sign-in, while the achievement path does nothing. Report outcomes are
 * only logged and never retried.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
public class GooglePlay_script : MonoBehaviour
{
    static GooglePlay_script instance;
    private static System.Action<bool> reportACB;
    private static System.Action<bool> reportACB_3;
    private static System.Action<bool> reportACB_4;
    private static System.Action<bool> reportACB_5;
    private static System.Action<bool> reportACB_6;
    private static System.Action<bool> reportACB_7;

    private static System.Action<bool> final_Call_for_lead;

    /// <summary>
    /// Looks up the scene component on the first call and caches it; if none exists it returns null
    /// and searches again on the next call.
    /// </summary>
    public static GooglePlay_script GetInstance() {
        if (instance == null) {
            instance = FindObjectOfType<GooglePlay_script>();
        }
        return instance;
    }

    public void google_init_fn()
        {
            // Activating first makes the Social calls below, and elsewhere in this class, go to
            // Play Games rather than the default platform.
            PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = false;
        Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    // The marker key is written only on the first successful sign-in and left
                    // unchanged on later ones.
                    if (!PlayerPrefs.HasKey("Its_me"))
                    {
                        PlayerPrefs.SetString("Its_me", "com.rendano.Archery Game");
                    }
                }
                else
                {
                }
            });
    }
    public void _init_signout_fn()
    {
        PlayGamesPlatform.Instance.SignOut();
        Debug.Log("Signout");
    }
    public void show_full_Leaderboard()
    {
        // Score reporting completes through a callback, so the leaderboard UI can open before the
        // new score has been accepted.
        All_suit_scoretoLeaderboard();
         PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }
    public void OnShowAchievement()
    {
        All_achievement_to_google();
       
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }

    public void All_suit_scoretoLeaderboard()
    {
        if (Social.localUser.authenticated == true)
        {
            

            // With no saved score nothing is reported, so the leaderboard is never sent a default
            // of zero.
            if (PlayerPrefs.HasKey("Score")) // Local Score
            {
                int lscore = PlayerPrefs.GetInt("Score"); // Local Score
                Social.ReportScore(lscore, "YOUR_LEADERBOARD_ID", (bool success) => {
                    if (success)
                    {
                        Debug.Log("Update Score Success");
                    }
                    else
                    {
                        Debug.Log("Update Score Fail");
                    }
                });
            }
          
        }
        else
        {
            // A signed-out caller gets a sign-in attempt instead, and the score is not sent in
            // this call, so the method must be called again after sign-in succeeds.
            google_init_fn();
        }
    }
    public void All_achievement_to_google()
    {  
        if (Social.localUser.authenticated == true)
        {
            // No sign-in is attempted here when signed out, so achievements stay unreported until
            // another path authenticates.
            if ( PlayerPrefs.HasKey("Score")) // Local Score
            {


                // Thresholds are separate ifs, not else-if, so a score of 2500 passes 500, 1000
                // and 2000 and makes three report calls. Progress 100 marks each achievement
                // complete, and every call re-reports all the ones already earned.
                if (PlayerPrefs.GetInt("Score") >= 500)
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100, (bool success) => {
                        if (success)
                        {
                            Debug.Log("Update achievement Success");
                        }
                        else
                        {
                            Debug.Log("Update achievement Fail");
                        }
                    });
                }

                if (PlayerPrefs.GetInt("Score") >= 1000)
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100, (bool success) => {
                        if (success)
                        {
                            Debug.Log("Update achievement Success");
                        }
                        else
                        {
                            Debug.Log("Update achievement Fail");
                        }
                    });
                }

                if (PlayerPrefs.GetInt("Score") >= 2000)
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100, (bool success) => {
                        if (success)
                        {
                            Debug.Log("Update achievement Success");
                        }
                        else
                        {
                            Debug.Log("Update achievement Fail");
                        }
                    });
                }

                if (PlayerPrefs.GetInt("Score") >= 5000)
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100, (bool success) => {
                        if (success)
                        {
                            Debug.Log("Update achievement Success");
                        }
                        else
                        {
                            Debug.Log("Update achievement Fail");
                        }
                    });
                }

                if (PlayerPrefs.GetInt("Score") >= 10000)
                {
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100, (bool success) => {
                        if (success)
                        {
                            Debug.Log("Update achievement Success");
                        }
                        else
                        {
                            Debug.Log("Update achievement Fail");
                        }
                    });
                }
            }
           
        }

        

    }
   

}

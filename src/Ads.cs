/*
 * Shows RevMob ads by polling, each frame, static flags that other scripts set: a bottom banner
 * once, when MainScript.gameOver first turns true, and a fullscreen ad whenever PlayerCH.fullAd is
 * raised. Each flag is cleared as it is handled. MainScript.fullAdDestroy releases the last
 * fullscreen ad. Escape quits.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ads : MonoBehaviour
{
    private static readonly Dictionary<string , string> REVMOB_APP_IDS = new Dictionary<string , string>
    {
        { "Android", "YOUR_ANDROID_REVMOB_MEDIA_ID" } ,
        { "IOS", "copy your iOS RevMob Media ID here" }
    };
    private RevMob revmob;
    private RevMobFullscreen fullsc;
    private bool bannerMade;
    
    void Awake ()
    {
        revmob = RevMob.Start(REVMOB_APP_IDS, "Ads");

    }
    
    void Update()
    {
        // The banner is made once, on the first frame MainScript.gameOver is true.
        if(!bannerMade)
        {
            if(MainScript.gameOver)
            {
                bannerMade = true;
                RevMobBanner banner = revmob.CreateBanner();
                // The banner spans the screen width. Its height is Screen.height / 7.5, cut to an
                // int, so a 1080-pixel screen gives 144.
                banner = revmob.CreateBanner(RevMob.Position.BOTTOM, 0, 0, Screen.width, (int)(Screen.height / 7.5f));
                banner.Show();
            }
        }

        if(PlayerCH.fullAd)
        {
            PlayerCH.fullAd = false;
            fullsc = revmob.CreateFullscreen();
            fullsc.Show();
        }

        if(MainScript.fullAdDestroy)
        {
            MainScript.fullAdDestroy = false;
            fullsc.Release();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}

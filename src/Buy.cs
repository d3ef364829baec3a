/*
 * Runs the coin shop for backgrounds and characters, keeping ownership as bool arrays saved with
 * PlayerPrefsX under "BG" and "CH". Awake seeds each key on first run. Update shows prices for the
 * items SwipeScript selects and buys the selected item on a double tap over its scroll object,
 * taking coins from PlayerPrefs "Coins".
 */
using UnityEngine;

public class Buy : MonoBehaviour {

    /// <summary>
    /// store and storeCh give the first-run defaults; storeVerify and storeVerifyCh hold the saved
    /// ownership that purchases change.
    /// </summary>
    public bool[] store, storeVerify, storeCh, storeVerifyCh;
    public int[] price, priceCh;

	void Awake()
    {
        storeVerify = PlayerPrefsX.GetBoolArray("BG"); 
        // A zero-length result is taken as a first run. The default is all false except item 0,
        // which is owned from the start, and it is read back after saving.
        if (storeVerify.Length == 0)
        {
            for(int i = 0; i < store.Length; i++)
            {
                store[i] = false;
            }

            store[0] = true;

            PlayerPrefsX.SetBoolArray("BG", store);
            storeVerify = PlayerPrefsX.GetBoolArray("BG");
        }

        storeVerifyCh = PlayerPrefsX.GetBoolArray("CH");
        if (storeVerifyCh.Length == 0)
        {
            for (int i = 0; i < storeCh.Length; i++)
            {
                storeCh[i] = false;
            }

            storeCh[0] = true;

            PlayerPrefsX.SetBoolArray("CH", storeCh);
            storeVerifyCh = PlayerPrefsX.GetBoolArray("CH");
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        PriceText.text = price[SwipeScript.world];
        PriceTextCh.text = priceCh[SwipeScript.character];

        RaycastHit hit; 

        if(Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit))
            {
                // A buy needs a mouse-down frame whose ray hits a collider and also a touch that
                // began this frame as a double tap. The hit object's name picks the shop.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if(Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        if(Input.GetTouch(i).tapCount == 2)
                        {
                            // SwipeScript.world picks the shown background. It must be unowned, and
                            // coins must cover the price. For example, 100 coins buys a 100 item
                            // and leaves 0.
                            if(hit.transform.name == "ScrollBackground" && !storeVerify[SwipeScript.world] && PlayerPrefs.GetInt("Coins") - price[SwipeScript.world] >= 0)
                            {
                                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - price[SwipeScript.world]);
                                storeVerify[SwipeScript.world] = true;
                                // Copying the saved array into MainScript.bgs keeps that script's
                                // view in step with stored ownership.
                                PlayerPrefsX.SetBoolArray("BG", storeVerify);
                                MainScript.bgs = PlayerPrefsX.GetBoolArray("BG"); 
                            }
                            // SwipeScript.character picks the shown character, under the same rules.
                            if (hit.transform.name == "ScrollCharacter" && !storeVerifyCh[SwipeScript.character] && PlayerPrefs.GetInt("Coins") - priceCh[SwipeScript.character] >= 0)
                            {
                                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - priceCh[SwipeScript.character]);
                                storeVerifyCh[SwipeScript.character] = true;
                                PlayerPrefsX.SetBoolArray("CH", storeVerifyCh);
                                MainScript.chs = PlayerPrefsX.GetBoolArray("CH"); 
                            }
                        }
                    }
                }
            }
        }
	}
}

/*
 * Loads levelToLoad asynchronously from Start and grows progressBar's x scale toward fifteen times
 * the load progress. Scene activation is held back until the bar passes 13.4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AfterSplash : MonoBehaviour {

    public string levelToLoad;
    public SpriteRenderer backBar;
    public GameObject progressBar;
    private AsyncOperation async;

    void Start()
    {
        StartCoroutine(DisplayLoadingScreen(levelToLoad));
    }
    
    IEnumerator DisplayLoadingScreen(string level)
    {
        async = Application.LoadLevelAsync(level);
        while (!async.isDone)
        {

            progressBar.transform.localScale = new Vector3(Mathf.Lerp(progressBar.transform.localScale.x, async.progress * 15.0f, Time.deltaTime * async.progress * 15.0f), progressBar.transform.localScale.y, progressBar.transform.localScale.z);

            async.allowSceneActivation = false;

            // While activation is held, Unity's progress stops at 0.9, so the target scale is 13.5
            // and the bar must pass 13.4 before the scene may switch.
            if (progressBar.transform.localScale.x > 13.4f)
            {

                async.allowSceneActivation = true;
            }
            yield return null;
        }
    }

    // Update is called once per frame
    void Update()
    {
         
    }
}

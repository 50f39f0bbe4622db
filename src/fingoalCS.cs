/*
 * End screen after a goal. Start shows both win objects, then after 5 s hides components, switches
 * to an orthographic diagonal camera view, offers a rewarded video and adds 100 exp to the
 * GameManager's expCS. The ad callback adds 250 more when the video finishes or is skipped and
 * fills in the bonus and total texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class fingoalCS : MonoBehaviour
{
    public TextMesh adBonus;
    public TextMesh total;
    public GameObject camera1;
    public Camera camera2;
    public GameObject components;
    public float x;
    public float y;
    public float z;
    public float zoom;

        public GameObject youwin1go;
        public GameObject youwin2go;

    void Start()
    {
        StartCoroutine(showEndScreen());
        youwin1go.SetActive(true);
        youwin2go.SetActive(true);
    }
    IEnumerator showEndScreen()
        {
        // Looked up before the wait; needs an object named "GameManager" carrying expCS.
        GameObject gameManager = GameObject.Find("GameManager");
        expCS jeuscript = gameManager.GetComponent<expCS>();
        yield return new WaitForSeconds(5);
        components.SetActive(false);
        camera2.orthographic = true;
        camera1.transform.localPosition = new Vector3(x, y, z);
        // 45 degrees down and -45 degrees around gives a diagonal, isometric-style view.
        camera1.transform.eulerAngles = new Vector3(45, -45, 0);
        camera2.orthographicSize = zoom;
        ShowRewardedAd();
        // The base 100 is added after ShowRewardedAd returns; the ad bonus arrives later through
        // HandleShowResult.
        jeuscript.exp += 100;
    }
      public void ShowRewardedAd()
        {
            if (Advertisement.IsReady("video"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("video", options);
            }
            else
            {
                // No ad ready: only the base reward is counted.
                adBonus.text = "no";
                total.text = "total: 100";
        }
        }
        private void HandleShowResult(ShowResult result)
        {
        // Looked up again because the callback runs outside the coroutine's scope.
        GameObject gameManager = GameObject.Find("GameManager");
        expCS jeuscript = gameManager.GetComponent<expCS>();
        switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    adBonus.text = "yes!!";
                    jeuscript.exp += 250;
                    total.text = "total: 350";
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    // A skipped video pays the same as a finished one: 100 + 250 = 350.
                    adBonus.text = "yes!!";
                    jeuscript.exp += 250;
                    total.text = "total: 350";
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    adBonus.text = "no";
                    total.text = "total: 100";

                    break;
            }
        }
}

/*
 * First-launch gift. Start reads the launch counter "cad" from PlayerPrefs; if it is 0, after 1.2
 * s the gift texts and skip object are shown and 2500 exp is added to the GameManager's expCS. The
 * counter is incremented after the wait and saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gift : MonoBehaviour
{
  public GameObject textEXP;
  public TextMesh textMeshEXP;
  public TextMesh textMeshEXP2;
  public int cad;

  [TextArea(4,7)] 
  public string textBig;

  [TextArea(4,7)] 
  public string textSmall;

  public bool gift1;

    public GameObject skip1;
    IEnumerator Start()
  {
        skip1.SetActive(false);
        cad = PlayerPrefs.GetInt("cad");
        if(cad == 0)
        {
              gift1 = true;
        }
        yield return new WaitForSeconds(1.2f);
    // Incremented after the wait, so a second launch reads 1 and gets no gift.
    cad++;
    PlayerPrefs.SetInt("cad", cad);
    PlayerPrefs.Save();

    giveGift();
  }
  void giveGift()
  {
        GameObject gameManager = GameObject.Find("GameManager");
        expCS jeuscript = gameManager.GetComponent<expCS>();

        // gift1 is set only when cad was 0, so the gift is given once per saved counter.
        if (gift1 == true)
    {
            skip1.SetActive(true);
      textEXP.SetActive(true);
      textMeshEXP.text = textBig;
      textMeshEXP2.text = textSmall;
      jeuscript.exp += 2500;
    }
  }
    private void Update()
    {
    
    // Writes and saves cad on every frame as well.
    PlayerPrefs.SetInt("cad",cad);
    PlayerPrefs.Save();
    }
}

/*
 * Keeps the experience total in PlayerPrefs under "exp" and unlocks content by tier. Every 3 s
 * loadExp reloads exp, maps it to an expCode from 0 to 3 on the four changeCarCS buttons and hides
 * the padlock objects for unlocked tiers. saveExp writes exp back and refreshes the text mesh.
 * Other scripts add to exp directly through this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class expCS : MonoBehaviour
{
    public int exp;
    public TextMesh xpText;

        GameObject selector;
        public GameObject changeButton;
        public GameObject changeButton1;
        public GameObject changeButton2;
        public GameObject changeButton3;
        public GameObject cadenas1;
        public GameObject cadenas2;
        public GameObject cadenas3;
        public GameObject cadenas4;
        public GameObject cadenas5;
        public GameObject cadenas6;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("loadExp", 0f, 3f);
    }
    void loadExp()
    {
        selector = GameObject.FindWithTag("valid");
        // Reloading overwrites exp, so points other scripts add survive only if saveExp saves them
        // before the next reload.
        exp = PlayerPrefs.GetInt("exp");
        InvokeRepeating("saveExp", 0f, 2f);

        // Tiers: up to 1499 is code 0, 1500–6999 is 1, 7000–14999 is 2, 15000 and up is 3; each
        // tier hides padlocks 1 through code + 1, e.g. exp 8000 gives code 2 and hides cadenas1–3;
        // cadenas5 and cadenas6 are not changed here.
        if (exp <= 1499)
        {
            // Each button must carry a changeCarCS component, or GetComponent returns null here.
            changeButton.GetComponent<changeCarCS>().expCode = 0;
            changeButton1.GetComponent<changeCarCS>().expCode = 0;
            changeButton2.GetComponent<changeCarCS>().expCode = 0;
            changeButton3.GetComponent<changeCarCS>().expCode = 0;
            cadenas1.SetActive(false);
        }
        if (exp >= 1500 && exp <= 6999)
        {
            changeButton.GetComponent<changeCarCS>().expCode = 1;
            changeButton1.GetComponent<changeCarCS>().expCode = 1;
            changeButton2.GetComponent<changeCarCS>().expCode = 1;
            changeButton3.GetComponent<changeCarCS>().expCode = 1;
            cadenas1.SetActive(false);
            cadenas2.SetActive(false);
        }
        if (exp >= 7000 && exp <= 14999)
        {
            changeButton.GetComponent<changeCarCS>().expCode = 2;
            changeButton1.GetComponent<changeCarCS>().expCode = 2;
            changeButton2.GetComponent<changeCarCS>().expCode = 2;
            changeButton3.GetComponent<changeCarCS>().expCode = 2;
            cadenas1.SetActive(false);
            cadenas2.SetActive(false);
            cadenas3.SetActive(false);
        }
        if (exp >= 15000)
        {
            changeButton.GetComponent<changeCarCS>().expCode = 3;
            changeButton1.GetComponent<changeCarCS>().expCode = 3;
            changeButton2.GetComponent<changeCarCS>().expCode = 3;
            changeButton3.GetComponent<changeCarCS>().expCode = 3;
            cadenas1.SetActive(false);
            cadenas2.SetActive(false);
            cadenas3.SetActive(false);
            cadenas4.SetActive(false);
        }
    }
    void saveExp()
    {
        // Save writes PlayerPrefs to storage at once, so the value survives a quit.
        PlayerPrefs.SetInt("exp", exp);
        PlayerPrefs.Save();
        xpText.text = "exp: " + exp;
    }
}

using UnityEngine;

public class StartBonusEndings : MonoBehaviour
{
    private float rainbow;
    private float hat;

    public GameObject rainbowObj;
    public GameObject hatObj;

    void Start()
    {
        //checkt ob man einen der beiden endings bei einem vorherigen durchlauf gewonnen hat
        rainbow = PlayerPrefs.GetInt("RainbowEnd");
        hat = PlayerPrefs.GetInt("HatEnd");
        // Only the exact value 1 counts as won. Any other stored value hides the object.
        if(rainbow == 1)
        {
            rainbowObj.SetActive(true);
        }
        else
        {
            rainbowObj.SetActive(false);
        }

        if(hat == 1)
        {
            hatObj.SetActive(true);
        }
        else
        {
            hatObj.SetActive(false);
        }

    }
}

/*
 * Drives the player's health bar and death in a Unity scene. Start hides three splatter images.
 * The public Health method reads the stored "Max_Health" value in PlayerPrefs and either ends the
 * run or applies one hit's damage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashInstantiator : MonoBehaviour
{
    public GameObject Player;
    public GameObject BloodSplat;
    private int RndNumber;
    public Canvas SplashCan;
    public Image[] SplatterImgs;
    public Image HealthBar;
    float MaxHealth;

    void Start()
    {
        MaxHealth = 150.0f;
        // Indexes 0 to 2 are read directly, so SplatterImgs needs at least three entries.
        SplatterImgs[0].enabled = false;
        SplatterImgs[1].enabled = false;
        SplatterImgs[2].enabled = false;
    }
    void Update()
    {
        RndNumber = Random.Range(0, 2);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "zombies")
        {
        }

    }
    public void Health()
    {
        // A stored 0, which GetInt also returns for a missing key, spawns blood at the player,
        // hides the banner and loads scene 2.
        if (PlayerPrefs.GetInt("Max_Health") == 0)
        {
            Instantiate(BloodSplat, Player.transform.position, Player.transform.rotation);
            SplashCanvasScript.banner.Hide();
            Application.LoadLevel(2);
        }
        else
        {
            // Each hit takes 5 from the stored value and 0.035 from the fill. For example, 20
            // becomes 15, and a fill of 1.0 becomes 0.965.
            PlayerPrefs.SetInt("Max_Health", PlayerPrefs.GetInt("Max_Health") - 5);
            HealthBar.fillAmount = HealthBar.fillAmount - 0.035f;
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.tag == "zombies")
        {
        }

    }

    void AlphaIncrease()
    {
        SplatterImgs[0].enabled = false;
        SplatterImgs[1].enabled = false;
        SplatterImgs[2].enabled = false;
    }

    IEnumerator SplashWaiter()
    {
        while (true)
        {
            yield return new WaitForSeconds(2.0f);
            yield return new WaitForSeconds(4.7f);
        }


    }

}

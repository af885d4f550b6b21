/*
 * Runs the blade selection screen: it builds the chosen blade from part objects, shows its summed
 * stats as fill bars, and handles buying it. Start builds the blade at the current index and fills
 * the info bar, and SwitchBlade moves the index and rebuilds. SetUpBlade hides and detaches the
 * parts held in the body, spinner, colliderBlade, element and spirit fields before nesting the new
 * ones, then calls GetStats. Buy charges the price from BladePrice through GameManager and saves
 * the blade, or briefly shows a message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.UI;

public class BladeWorkshop : MonoBehaviour
{
    public Transform[] mBody;
    public Transform[] mSpinner;
    public Transform[] mCollider;
    public Transform[] Element;

    public Blade[] mBlades;

    public Transform SelectedBlade;
    public Transform InfoBar;

    public Text mTitle;
    public Text mMoney;

    public Transform body;
    public Transform spinner;
    public Transform element;
    public Transform spirit;
    public Transform colliderBlade;

    public Transform statList;

    public Button StartFight;


    /// <summary>
    /// Index into mBlades of the blade on display; Start uses the value set in the inspector.
    /// </summary>
    public int select;
    // Use this for initialization
    public void Start()
    {
        SetUpBlade(mBlades[select]);
        SetInfoBar();
    }

    public void SwitchBlade(int i)
    {
        // The wrap only catches landing exactly on Length or -1, so it relies on steps of one.
        // With 3 blades, 2+1 becomes 0 and 0-1 becomes 2.
        select += i;
        if (select == mBlades.Length)
        {
            select = 0;
        }
        else if (select == -1)
        {
            select = mBlades.Length - 1;
        }

        SetUpBlade(mBlades[select]);
    }
    public void SetUpBlade(Blade b)
    {

        // Spinning is paused and the rotation zeroed while parts are swapped, then enabled again
        // after assembly.
        SelectedBlade.GetChild(0).GetComponent<SpinAnimation>().enabled = false;
        SelectedBlade.GetChild(0).localEulerAngles = Vector3.zero;

        // body is null only before the first setup; after that the previous parts are hidden and
        // detached so they leave the nested hierarchy.
        if(body!=null)
        {
            body.gameObject.SetActive(false);
            body.parent = null;

            colliderBlade.gameObject.SetActive(false);
            colliderBlade.parent = null;

            spinner.gameObject.SetActive(false);
            spinner.parent = null;

            element.gameObject.SetActive(false);
            spirit.parent = null;
            spirit.gameObject.SetActive(false);
        }

        body = mBody[b.body];
        body.gameObject.SetActive(true);

        spinner = mSpinner[b.spinner];
        spinner.gameObject.SetActive(true);

        colliderBlade = mCollider[b.collider];
        colliderBlade.gameObject.SetActive(true);

        element = Element[b.collider];

        // Parts nest in a chain: body under SelectedBlade's first child, spinner under the body's
        // first child, collider under the spinner's, and element under the collider's, each zeroed
        // to sit on its parent.
        body.parent = SelectedBlade.GetChild(0);
        body.localPosition = new Vector3(0, 0.72f, 0);

        spinner.parent = body.GetChild(0);
        spinner.localPosition = Vector3.zero;

        colliderBlade.parent = spinner.GetChild(0);
        colliderBlade.localPosition = Vector3.zero;

        element.gameObject.SetActive(true);
        element.parent = colliderBlade.GetChild(0);
        element.localPosition = Vector3.zero;

        // The spirit comes from the MainMenu on the object named Canvas, picked with the collider
        // index.
        spirit = GameObject.Find("Canvas").GetComponent<MainMenu>().spiritList[b.collider];
        spirit.gameObject.SetActive(true);
        spirit.parent = SelectedBlade.parent.parent.GetChild(4);
        spirit.localPosition = Vector3.zero;
        spirit.localScale = new Vector3(0.26f, 0.26f, 0.26f);
        SelectedBlade.GetChild(0).localScale = Vector3.one;

        mTitle.text = b.name;
        SelectedBlade.GetChild(0).GetComponent<SpinAnimation>().enabled = true;

        GetStats(body, colliderBlade, spinner);

        StartFight.interactable = true;

        transform.GetChild(9).gameObject.SetActive(false);

    }

    /// <summary>
    /// Each stat starts at 1 and adds the values of the three parts; each bar shows the total over
    /// 10, clamped to 0..1. Attack parts of 2, 3 and 1 give 7, a 0.7 fill; a total of 10 or more
    /// fills the bar.
    /// </summary>
    void GetStats(Transform body, Transform colliderBlade, Transform spinner)
    {
        float attack = 1;
        float stamina = 1;
        float defense = 1;
        float weight = 1;
        float burst = 1;

        PartStats part = body.GetComponent<PartStats>();
        attack += part.Attack;
        stamina += part.Stamina;
        defense += part.Defense;
        weight += part.Weight;
        burst += part.Burst;

        part = colliderBlade.GetComponent<PartStats>();
        attack += part.Attack;
        stamina += part.Stamina;
        defense += part.Defense;
        weight += part.Weight;
        burst += part.Burst;

        part = spinner.GetComponent<PartStats>();
        attack += part.Attack;
        stamina += part.Stamina;
        defense += part.Defense;
        weight += part.Weight;
        burst += part.Burst;


        statList.GetChild(0).GetComponent<Image>().fillAmount = Mathf.Clamp(attack/10, 0, 1);
        statList.GetChild(1).GetComponent<Image>().fillAmount = Mathf.Clamp(stamina/10, 0, 1);
        statList.GetChild(2).GetComponent<Image>().fillAmount = Mathf.Clamp(defense/10, 0, 1);
        statList.GetChild(3).GetComponent<Image>().fillAmount = Mathf.Clamp(weight/10, 0, 1);
        statList.GetChild(4).GetComponent<Image>().fillAmount = Mathf.Clamp(burst/10, 0, 1);
    }

    public void Buy(GameObject g)
    {
        int price = BladePrice(select);
        // The check is greater than or equal to the price, so having exactly the price is enough.
        if(GameManager.instance.money>=price)
        {
            // On success the given popup is hidden, the money is deducted, and the blade is marked
            // purchased and saved under its index.
            g.SetActive(false);
            GameManager.instance.ChangeMoney(-price);
            mBlades[select].purchased = 1;
            GameManager.instance.SaveBladevalues(mBlades[select], select);
            StartFight.interactable = true;
        }
        else
        {
            // Without enough money the popup stays and its third child shows for two seconds.
            StartCoroutine(ShowNoMoneyMessage(g.transform));
        }
    }

    public void SetInfoBar()
    {
        // Win counts come from PlayerPrefs, 0 if never stored.
        InfoBar.GetChild(1).GetComponent<Text>().text = PlayerPrefs.GetInt("ArenaVictory").ToString();
        InfoBar.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("TourVictory").ToString();
    }
    private IEnumerator ShowNoMoneyMessage(Transform t)
    {
        t.GetChild(2).gameObject.SetActive(true);

        yield return new WaitForSeconds(2);
        t.GetChild(2).gameObject.SetActive(false);
    }

    public void PurchasePopUpConfig(GameObject g)
    {
    }


    /// <summary>
    /// Indexes 1 to 5 cost 2000 to 6000 in steps of 1000; index 0 and any other index cost 3000.
    /// </summary>
    private int BladePrice(int i)
    {
        if(i==1)
        {
            return 2000;         
        }
        else if(i==2)
        {
            return 3000;
        }
        else if(i==3)
        {
            return 4000;
        }
        else if (i == 4)
        {
            return 5000;
        }
        else if (i == 5)
        {
            return 6000;
        }
        else
            return 3000;
    }
}

/*
 * Hands out one key per device from a fixed list of 25 six-letter keys, and unlocks a bonus
 * vehicle when the player enters three other keys from that list. The chosen key is kept in
 * PlayerPrefs under "generiraniKey". Generiraj writes it, Awake reads it to restore the button
 * label and the key display, and Unos reads it again so the player's own key is refused. A
 * successful Unos sets "Vehicle5Unlocked", opens bonusUnlockedDialog and calls showVehicle on
 * VehicleSelection.instance. textGumba, generiraniKey and generiraniKeyText are used in Awake when
 * a key is already saved, so they must be assigned before the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyGeneratorManager : MonoBehaviour
{
    public Button generirajGumb;
    public Text textGumba;

    public GameObject bonusUnlockedDialog;
    public Text textTest;

    public Image generiraniKey;
    public Text generiraniKeyText;

    private int randomBroj;
    /// <summary>
    /// Counts Generiraj calls, and only the call that raises it to exactly 1 picks a key. When a
    /// key is already saved, Awake starts it at 1, so the next click makes it 2 and nothing new is
    /// generated.
    /// </summary>
    private int generirajJednom = 0;

    private string vecGeneriraniKey;
    public InputField input1, input2, input3;
    private string unos1, unos2, unos3;

    /// <summary>
    /// Per-field results of the list check in Unos. The bonus unlocks only when all three are true
    /// in the same call.
    /// </summary>
    private bool zaUnos1, zaUnos2, zaUnos3;

    /// <summary>
    /// The key list shared by Generiraj, which issues one of them, and Unos, which accepts only
    /// these. Editing an entry changes both what can be issued and what is accepted.
    /// </summary>
    private string key1  = "JBJFFR";
    private string key2  = "QQKVVF";
    private string key3  = "KTIAEH";
    private string key4  = "BHPMBP";
    private string key5  = "IVZQAI";
    private string key6  = "WVVOEF";
    private string key7  = "NGYSFL";
    private string key8  = "EYBOYR";
    private string key9  = "TKUULN";
    private string key10 = "PPTLGJ";
    private string key11 = "IRZYIN";
    private string key12 = "JGDNBQ";
    private string key13 = "MANEVT";
    private string key14 = "ZXOTZG";
    private string key15 = "HCUEFL";
    private string key16 = "MHTEUI";
    private string key17 = "GASPOL";
    private string key18 = "GUJJKQ";
    private string key19 = "SHPSAJ";
    private string key20 = "NVZSXD";
    private string key21 = "DSJZCV";
    private string key22 = "VCGBUI";
    private string key23 = "RDUNIH";
    private string key24 = "NZJUCH";
    private string key25 = "SLPLXA";

    private void Awake()
        {
        // The empty default means no key has been saved yet. In that case the button keeps its
        // scene label and generiraniKey keeps its scene state.
        vecGeneriraniKey = PlayerPrefs.GetString("generiraniKey", string.Empty);

        if (vecGeneriraniKey != string.Empty)
        {
            generirajJednom = 1;
            textGumba.text = vecGeneriraniKey;
            generiraniKey.gameObject.SetActive(true);
            generiraniKeyText.text = vecGeneriraniKey;
        }
    }

    public void Generiraj()
    {
        generirajJednom++;

        if (generirajJednom == 1)
        {
            // With int arguments Random.Range excludes the upper bound, so randomBroj is 1 to 25
            // and exactly one block below matches. For example, 7 shows key7 on the button and
            // saves it.
            randomBroj = Random.Range(1, 26);
            
            if(randomBroj == 1)
            {
                textGumba.text = key1;
                // Unos and the next Awake read back the saved value, so the issued key survives a
                // restart.
                PlayerPrefs.SetString("generiraniKey", key1);
            }
            if (randomBroj == 2)
            {
                textGumba.text = key2;
                PlayerPrefs.SetString("generiraniKey", key2);
            }
            if (randomBroj == 3)
            {
                textGumba.text = key3;
                PlayerPrefs.SetString("generiraniKey", key3);
            }
            if (randomBroj == 4)
            {
                textGumba.text = key4;
                PlayerPrefs.SetString("generiraniKey", key4);
            }
            if (randomBroj == 5)
            {
                textGumba.text = key5;
                PlayerPrefs.SetString("generiraniKey", key5);
            }
            if (randomBroj == 6)
            {
                textGumba.text = key6;
                PlayerPrefs.SetString("generiraniKey", key6);
            }
            if (randomBroj == 7)
            {
                textGumba.text = key7;
                PlayerPrefs.SetString("generiraniKey", key7);
            }
            if (randomBroj == 8)
            {
                textGumba.text = key8;
                PlayerPrefs.SetString("generiraniKey", key8);
            }
            if (randomBroj == 9)
            {
                textGumba.text = key9;
                PlayerPrefs.SetString("generiraniKey", key9);
            }
            if (randomBroj == 10)
            {
                textGumba.text = key10;
                PlayerPrefs.SetString("generiraniKey", key10);
            }
            if (randomBroj == 11)
            {
                textGumba.text = key11;
                PlayerPrefs.SetString("generiraniKey", key11);
            }
            if (randomBroj == 12)
            {
                textGumba.text = key12;
                PlayerPrefs.SetString("generiraniKey", key12);
            }
            if (randomBroj == 13)
            {
                textGumba.text = key13;
                PlayerPrefs.SetString("generiraniKey", key13);   
            }
            if (randomBroj == 14)
            {
                textGumba.text = key14;
                PlayerPrefs.SetString("generiraniKey", key14);    
            }
            if (randomBroj == 15)
            {
                textGumba.text = key15;
                PlayerPrefs.SetString("generiraniKey", key15);   
            }
            if (randomBroj == 16)
            {
                textGumba.text = key16;
                PlayerPrefs.SetString("generiraniKey", key16);
            }
            if (randomBroj == 17)
            {
                textGumba.text = key17;
                PlayerPrefs.SetString("generiraniKey", key17);
            }
            if (randomBroj == 18)
            {
                textGumba.text = key18;
                PlayerPrefs.SetString("generiraniKey", key18);
            }
            if (randomBroj == 19)
            {
                textGumba.text = key19;
                PlayerPrefs.SetString("generiraniKey", key19);
            }
            if (randomBroj == 20)
            {
                textGumba.text = key20;
                PlayerPrefs.SetString("generiraniKey", key20);
            }
            if (randomBroj == 21)
            {
                textGumba.text = key21;
                PlayerPrefs.SetString("generiraniKey", key21);
            }
            if (randomBroj == 22)
            {
                textGumba.text = key22;
                PlayerPrefs.SetString("generiraniKey", key22);
            }
            if (randomBroj == 23)
            {
                textGumba.text = key23;
                PlayerPrefs.SetString("generiraniKey", key23);   
            }
            if (randomBroj == 24)
            {
                textGumba.text = key24;
                PlayerPrefs.SetString("generiraniKey", key24);
            }
            if (randomBroj == 25)
            {
                textGumba.text = key25;
                PlayerPrefs.SetString("generiraniKey", key25);
            }
        }
    }

    public void Unos()
    {
        // The saved key is read again on every attempt. With no key saved, GetString returns an
        // empty string, and empty entries are already rejected by the first check.
        vecGeneriraniKey = PlayerPrefs.GetString("generiraniKey");

        unos1 = input1.text;
        unos2 = input2.text;
        unos3 = input3.text;
        // The flags are reset on every call, so a rejection by any of the first three checks
        // leaves all of them false and the unlock block at the end is skipped.
        zaUnos1 = false;
        zaUnos2 = false;
        zaUnos3 = false;

        // The checks run in a fixed order and only the first one that fails sets its message:
        // missing entries, then the player's own key, then duplicates, then list membership.
        if (unos1 == System.String.Empty || unos2 == System.String.Empty || unos3 == System.String.Empty)
        {
            textTest.text = "YOU NEED TO ENTER ALL THREE KEYS!";
        }
        else if (vecGeneriraniKey == unos1 || vecGeneriraniKey == unos2 || vecGeneriraniKey == unos3)
        {
            textTest.text = "YOU CAN'T USE YOUR GENERATED KEY!";
        }
        else if (unos1 == unos2 || unos1 == unos3 || unos2 == unos3)
        {
            textTest.text = "YOU CAN'T USE SAME KEY FOR TWO OR MORE INPUT FIELDS!";
        }
        else
        {
            // The comparison is exact ordinal string equality, so a key typed in a different case
            // or with extra spaces counts as invalid. Each field is checked on its own, so one bad
            // entry still lets the other flags become true, but the unlock below needs all three.
            if (unos1 == key1 || unos1 == key2 || unos1 == key3 || unos1 == key4 || unos1 == key5 || unos1 == key6 || unos1 == key7 
            || unos1 == key8 || unos1 == key9 || unos1 == key10 || unos1 == key11 || unos1 == key12 || unos1 == key13 || unos1 == key14 || unos1 == key15 
            || unos1 == key16 || unos1 == key17 || unos1 == key18 || unos1 == key19 || unos1 == key20 || unos1 == key21 || unos1 == key22 || unos1 == key23 || unos1 == key24
            || unos1 == key25)
            {
                zaUnos1 = true;
            }
            else
            {
                textTest.text = "ONE OR MORE KEYS ARE INVALID!";
            }

            if (unos2 == key1 || unos2 == key2 || unos2 == key3 || unos2 == key4 || unos2 == key5 || unos2 == key6 || unos2 == key7 
            || unos2 == key8 || unos2 == key9 || unos2 == key10 || unos2 == key11 || unos2 == key12 || unos2 == key13 || unos2 == key14 || unos2 == key15 
            || unos2 == key16 || unos2 == key17 || unos2 == key18 || unos2 == key19 || unos2 == key20 || unos2 == key21 || unos2 == key22 || unos2 == key23 || unos2 == key24
            || unos2 == key25)
            {
                zaUnos2 = true;
            }
            else
            {
                textTest.text = "ONE OR MORE KEYS ARE INVALID!";
            }


            if (unos3 == key1 || unos3 == key2 || unos3 == key3 || unos3 == key4 || unos3 == key5 || unos3 == key6 || unos3 == key7 
            || unos3 == key8 || unos3 == key9 || unos3 == key10 || unos3 == key11 || unos3 == key12 || unos3 == key13 || unos3 == key14 || unos3 == key15 
            || unos3 == key16 || unos3 == key17 || unos3 == key18 || unos3 == key19 || unos3 == key20 || unos3 == key21 || unos3 == key22 || unos3 == key23 || unos3 == key24
            || unos3 == key25)
            {
                zaUnos3 = true;
            }
            else
            {
                textTest.text = "ONE OR MORE KEYS ARE INVALID!";
            }
        }

        // Only a call where all three entries are non-empty, distinct, not the player's own key
        // and on the list arrives here with every flag true.
        if (zaUnos1 == true && zaUnos2 == true && zaUnos3 == true)
        {
        
            textTest.text = "BONUS TRUCK IS UNLOCKED!";
            PlayerPrefs.SetInt("Vehicle5Unlocked", 1);
            bonusUnlockedDialog.gameObject.SetActive(true);
            VehicleSelection.instance.showVehicle();

        }
    }
}

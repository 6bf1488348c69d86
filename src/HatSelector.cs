/*
 * Applies a hat choice when a hat button is released: the hat object matching SelectedHat (1 to
 * 11) is activated and the other ten are deactivated. If hat.txt already exists in persistent
 * data, it is overwritten with that number as text. A click sound plays after every release.
 * SelectedHat is a public field, so each instance of this component carries its own number while
 * sharing the same eleven hat references.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HatSelector : MonoBehaviour, IPointerUpHandler {

    /// <summary>
    /// Values outside 1 to 11 match no block: no hat changes and the file is left alone, but the
    /// click still plays.
    /// </summary>
    public int SelectedHat;
    public GameObject HatOne;
    public GameObject HatTwo;
    public GameObject HatThree;
    public GameObject HatFour;
    public GameObject HatFive;
    public GameObject HatSix;
    public GameObject HatSeven;
    public GameObject HatEight;
    public GameObject HatNine;
    public GameObject HatTen;
    public GameObject HatEleven;
    /// <summary>
    /// One writer field is reused by every block; each block opens, writes and closes it within the
    /// same call, so no handle stays open between taps.
    /// </summary>
    private StreamWriter sw;
    private AudioSource audio;
	public AudioClip click;

	 void Start()
	{
		audio = GetComponent<AudioSource>();
	}
    public void OnPointerUp(PointerEventData eventData)
    {
        // These are separate ifs rather than else-if, but SelectedHat does not change during the
        // call, so at most one block runs.
        if (SelectedHat == 1)
        {
            // Every block sets all eleven hats explicitly, so the result never depends on which
            // hat was shown before the tap.
            HatOne.SetActive(true);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            // This File.Exists guard means the method never creates hat.txt; if it is missing, the
            // hat still changes on screen but the choice is not stored.
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                // StreamWriter(path) opens without append, so afterwards the file holds just "1",
                // with no newline, replacing any earlier value.
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("1");
                sw.Close();
            }
        }
        // Same pattern for 2: HatTwo is the only one left active, and "2" replaces the stored
        // value when the file exists.
        if (SelectedHat == 2)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(true);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("2");
                sw.Close();
            }
        }
        // For 3, HatThree stays active and the file receives "3".
        if (SelectedHat == 3)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(true);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("3");
                sw.Close();
            }
        }
        // For 4, HatFour stays active and the file receives "4".
        if (SelectedHat == 4)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(true);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("4");
                sw.Close();
            }
        }
        // For 5, HatFive stays active and the file receives "5".
        if (SelectedHat == 5)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(true);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("5");
                sw.Close();
            }
        }
        // For 6, HatSix stays active and the file receives "6".
        if (SelectedHat == 6)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(true);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("6");
                sw.Close();
            }
        }
        // For 7, HatSeven stays active and the file receives "7".
        if (SelectedHat == 7)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(true);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("7");
                sw.Close();
            }
        }
        // For 8, HatEight stays active and the file receives "8".
        if (SelectedHat == 8)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(true);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("8");
                sw.Close();
            }
        }
        // For 9, HatNine stays active and the file receives "9", the last single-character value.
        if (SelectedHat == 9)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(true);
            HatTen.SetActive(false);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("9");
                sw.Close();
            }
        }
        // For 10, HatTen stays active; adding another hat means adding a field here and a
        // SetActive(false) line to every block.
        if (SelectedHat == 10)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(true);
            HatEleven.SetActive(false);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                // The stored text is the whole number, so "10" and "11" are two characters long,
                // not one.
                sw.Write("10");
                sw.Close();
            }
        }
        // For 11, HatEleven stays active and "11" is written.
        if (SelectedHat == 11)
        {
            HatOne.SetActive(false);
            HatTwo.SetActive(false);
            HatThree.SetActive(false);
            HatFour.SetActive(false);
            HatFive.SetActive(false);
            HatSix.SetActive(false);
            HatSeven.SetActive(false);
            HatEight.SetActive(false);
            HatNine.SetActive(false);
            HatTen.SetActive(false);
            HatEleven.SetActive(true);
            if (File.Exists(Application.persistentDataPath + "/hat.txt"))
            {
                sw = new StreamWriter(Application.persistentDataPath + "/hat.txt");
                sw.Write("11");
                sw.Close();
            }
        }
		// Plays after the hat change and any file write, for every SelectedHat value, including
		// ones that match no block.
		audio.clip = click;
        audio.Play();
    }
}

/*
 * When a bullet-tagged object hits or enters this object, the coin balance stored as text in
 * mon.txt under the persistent data path rises by 100. Six jumpcoin copies then spawn just below
 * it, and the object destroys itself. The collision and trigger handlers run the same steps, so it
 * pays out whether the bullet's collider is solid or a trigger, and only the first hit pays.
 */
using UnityEngine;

public class sunduck : MonoBehaviour
{
    public GameObject jumpcoin; //впадлу делать анимацию, так что тут оно для сели
    /// <summary>
    /// Holds the balance only for the span of one handler.
    /// </summary>
    int coin;
    /// <summary>
    /// Set by the first payout: the object is only removed at the end of the frame, and a second
    /// hit in that frame must not pay again.
    /// </summary>
    bool paid;
    System.IO.StreamWriter sw;
    System.IO.StreamReader sr;
    void OnCollisionEnter2D(Collision2D other)
    {
        // Only these five tags count as bullets; any other contact is ignored and the object
        // stays.
        if (!paid && (other.gameObject.tag == "bullet" || other.gameObject.tag == "bullet3" || other.gameObject.tag == "bullet7" || other.gameObject.tag == "bullet4" || other.gameObject.tag == "bullet5"))
        {
            // If the file is missing or its first line is not an integer, the reader or int.Parse
            // throws and the rest of the handler does not run.
            sr = new System.IO.StreamReader(Application.persistentDataPath + "/mon.txt");
            coin = int.Parse(sr.ReadLine());
            sr.Close();
            // For example, a file holding 250 ends up holding 350.
            coin = coin + 100;
            // The writer replaces the file's contents, so only the new total remains, written with
            // no line break.
            sw = new System.IO.StreamWriter(Application.persistentDataPath + "/mon.txt");
            sw.Write(coin);
            sw.Close();
            // All six copies take one position, 0.2 below this object's centre at z -0.3, with no
            // rotation.
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            // Removal keeps this object from paying out again in later frames, paid in this one.
            paid = true;
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other2)
    {
        if (!paid && (other2.tag == "bullet" || other2.tag == "bullet3" || other2.tag == "bullet7" || other2.tag == "bullet4" || other2.tag == "bullet5"))
        {
            sr = new System.IO.StreamReader(Application.persistentDataPath + "/mon.txt");
            coin = int.Parse(sr.ReadLine());
            sr.Close();
            coin = coin + 100;
            sw = new System.IO.StreamWriter(Application.persistentDataPath + "/mon.txt");
            sw.Write(coin);
            sw.Close();
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            Instantiate(jumpcoin, new Vector3(transform.position.x, transform.position.y - 0.2f, -0.3f), Quaternion.identity);
            paid = true;
            Destroy(gameObject);
        }
    }
}

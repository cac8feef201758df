/*
 * Makes the object fall at speed units per second. Once it drops below y = -6, it is replaced by a
 * new prefab copy at y = 6 in the same x column, under the given parent, with this script enabled.
 */
using UnityEngine;

public class Rain : MonoBehaviour
{
    public float speed;
    public GameObject prefab;
    public GameObject Bot;
    public Transform parent;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.down * speed * Time.deltaTime);
        if (transform.position.y < -6)
        {
            float x = gameObject.transform.position.x;
            Destroy(gameObject);
            Bot = Instantiate(prefab, new Vector3(x, 6, 0), Quaternion.identity);
            Bot.transform.SetParent(parent);
            Bot.GetComponent<Rain>().enabled = true;
        }
    }
}

/*
 * Makes sure a GameManager exists: when no object has that name, it instantiates the Resources
 * prefab and renames the copy so that later searches find it.
 */
using UnityEngine;

public class MenuScene : MonoBehaviour
{
    private void Awake()
    {
        if(GameObject.Find("GameManager") == null)
        {
            GameObject gameManagerObject = Instantiate(Resources.Load("GameManager") as GameObject);
            gameManagerObject.name = "GameManager";
        }
    }
}

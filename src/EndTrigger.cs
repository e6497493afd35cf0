/*
 * When something enters this trigger, it tells the assigned GameManager that the level is
 * complete.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour {

    public GameManager gameManager;

    void OnTriggerEnter ()
    {
        gameManager.CompleteLevel();
    }
}

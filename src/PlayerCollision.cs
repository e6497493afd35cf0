/*
 * Handles the player's collisions. Hitting an object tagged Obstacle while alive hides the mesh,
 * plays death particles and sound, stops movement, and ends the game through GameManager one
 * second later. Trigger contacts either move one of two walls further along z or collect a
 * diamond. The diamond count is stored in PlayerPrefs and shown in the UI text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PlayerCollision : MonoBehaviour
{
    public PlayerMovement movement;
    public GameObject Wall1;
    public GameObject Wall2;
    public AudioSource diamondCollectAudioSource;
    public Text diamondsText;
    public ParticleSystem playerDeathParticles;
    public AudioSource playerAudio;
    public AudioClip playerDeathSFX;
    public bool playerAlive = true;

    private void Start()
    {
        // GetInt returns 0 if the key has never been saved, so a new player starts at 0.
        diamondsText.text = PlayerPrefs.GetInt("diamonds").ToString();
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if(collisionInfo.collider.tag == "Obstacle" && playerAlive == true)
        {
            gameObject.GetComponentInChildren<MeshRenderer>().enabled = false;
            playerDeathParticles.Play();
            // With the flag cleared, later obstacle hits skip this block, so the death sequence
            // and endGame run once.
            playerAlive = false;
            playerAudio.clip = playerDeathSFX;
            playerAudio.Play();
            playerAudio.loop = false;
            movement.enabled = false;
            // Invoke looks up the method by this string, so renaming endGame stops the game from
            // ending.
            Invoke("endGame", 1f);
        }
    }
    void endGame()
    {
            FindObjectOfType<GameManager>().EndGame();
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "WallTrigger1")
        {
            // Each wall trigger moves the other wall forward by its own fixed z offset.
            Wall2.transform.position = new Vector3(Wall2.transform.position.x, Wall2.transform.position.y, Wall2.transform.position.z + 1260.16f);
        }else if(other.tag == "WallTrigger2")
        {
            Wall1.transform.position = new Vector3(Wall1.transform.position.x, Wall1.transform.position.y, Wall1.transform.position.z + 1241.16f);
        }else if(other.tag == "Diamond"){
            Destroy(other.gameObject);
            // The stored total is read, incremented and written back, so it carries across
            // sessions.
            PlayerPrefs.SetInt("diamonds",PlayerPrefs.GetInt("diamonds") + 1);
            diamondsText.text = PlayerPrefs.GetInt("diamonds").ToString();
            diamondCollectAudioSource.Play();
        }
    }
}

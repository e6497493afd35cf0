/*
 * Subscribes to the static PlayerMovement.OnSwipe event for this component's lifetime and forwards
 * each swipe to the Inspector-assigned instance.
 */
using UnityEngine;

/// <summary>
/// Maps swipe directions from PlayerMovement.OnSwipe to the matching calls on the referenced
/// PlayerMovement.
/// </summary>
public class SwipeLogger : MonoBehaviour
{
    public PlayerMovement playerMovement;

    void Start()
    {
        // The event is static, so OnDestroy must remove this handler or a destroyed object stays
        // subscribed.
        PlayerMovement.OnSwipe += PlayerMovement_OnSwipe;
       
    }

    void OnDestroy()
    {
        PlayerMovement.OnSwipe -= PlayerMovement_OnSwipe;
    }

    private void PlayerMovement_OnSwipe(SwipeData data)
    {
        // Each direction is tested separately; any other direction value calls nothing.
        if (data.Direction==SwipeDirection.Right)
        {
            playerMovement.goRight();
        }
        if (data.Direction == SwipeDirection.Left)
        {
            playerMovement.goLeft();
        }
        if (data.Direction == SwipeDirection.Up)
        {
            playerMovement.jump();
        }
        if (data.Direction == SwipeDirection.Down)
        {
            playerMovement.playerDown();
        }
        
    }
}

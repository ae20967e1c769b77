/*
 * Plays a bundled video full screen on start; any input cancels it.
 */
using UnityEngine;

public class PlayTaperlockMovie : MonoBehaviour
{
    void Start()
    {
        Handheld.PlayFullScreenMovie("BusinessCardFun.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    }

    void Update()
    {

    }
}

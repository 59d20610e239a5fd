using UnityEngine;

public class LevelViewModel_Handler : MonoBehaviour
{
    public Transform[] readySetGoCameraPosition;                    // Ready-set-go camera points of this level
    public GameObject _player;                                      // Player's car
}

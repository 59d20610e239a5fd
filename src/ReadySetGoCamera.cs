/*
 * Moves the camera through one episode's waypoints at race start. The episode index is read from
 * PlayerPrefs and picks a waypoint array. PupolateCameraPoints fills that array from the scene's
 * LevelViewModel_Handler and snaps the camera to the first point. A coroutine then steps through
 * every point in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReadySetGoCamera : MonoBehaviour
{

    [System.Serializable]
    public class CameraPostions{
        public Transform[] cameraPoints;
    }

    public int selectedEpisode;
    /// <summary>
    /// Indexed by episode number, so it needs an entry for every episode value stored in
    /// PlayerPrefs.
    /// </summary>
    public CameraPostions[] cameraPostions;
    /// <summary>
    /// Seconds waited before each move, in addition to one frame.
    /// </summary>
    public float delay;

    LevelViewModel_Handler lvlHandler;

    void Start(){

        selectedEpisode =  PlayerPrefs.GetInt(GameConstant.selectedEpisode);
        selectedEpisode =  PlayerPrefs.GetInt(GameConstant.selectedEpisode);
        PupolateCameraPoints();

    }

    

    public void PupolateCameraPoints(){
        
        lvlHandler = FindObjectOfType<LevelViewModel_Handler>();

        for(int i = 0; i < lvlHandler.readySetGoCameraPosition.Length; i++){

            // Overwrites this episode's slots with the handler's transforms, so cameraPoints must
            // be at least as long as the handler's array.
            cameraPostions[selectedEpisode].cameraPoints[i] = lvlHandler.readySetGoCameraPosition[i];

        }

        gameObject.transform.rotation = cameraPostions[selectedEpisode].cameraPoints[0].rotation;

        // A time of zero places the camera at the first point at once.
        iTween.MoveTo(gameObject, iTween.Hash("position", cameraPostions[selectedEpisode].cameraPoints[0].position, "time", 0f));

        StartCoroutine(ChangeCameraTarget(selectedEpisode));

        // This runs after the coroutine has paused at its first yield, so the final move goes 2
        // units above and 6 units back along z from the player's spawn. It moves the shared
        // Transform itself.
        cameraPostions[
            selectedEpisode].cameraPoints[
            cameraPostions[selectedEpisode].cameraPoints.Length-1
            ].position = 
                    new Vector3(
                        RGSK.RaceManager.instance.playerSapwnedAt.position.x,
                        RGSK.RaceManager.instance.playerSapwnedAt.position.y + 2f,
                        RGSK.RaceManager.instance.playerSapwnedAt.position.z - 6f);

         
    }


    
     IEnumerator ChangeCameraTarget(int episode){

        for(int i = 0; i < cameraPostions[episode].cameraPoints.Length; i++){

            if(i < cameraPostions[episode].cameraPoints.Length && cameraPostions[episode] != null){

                yield return null;

            }
            
            yield return new WaitForSeconds(delay);

            // Rotation jumps at once, while position tweens over two seconds.
            gameObject.transform.rotation = cameraPostions[episode].cameraPoints[i].rotation;

            iTween.MoveTo(gameObject, iTween.Hash("position", cameraPostions[episode].cameraPoints[i].position, "time", 2f));

        }

    }


    
    
}

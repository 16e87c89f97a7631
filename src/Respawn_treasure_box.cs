/*
 * On the master client, keeps one networked treasure box in the scene. While no box is held, a
 * timer runs. When it reaches the period, the code either adopts an existing box found by tag or
 * spawns one at a random child point and restarts the timer.
 */
using UnityEngine;

public class Respawn_treasure_box : MonoBehaviour
{
    Transform[] positions;

    public float time_respawn = 180.0f;
    public float time_check;

    public GameObject treasure;


    void Start()
    {
        positions = this.gameObject.GetComponentsInChildren<Transform>();

        // Starting full makes the first box appear on the first master frame.
        time_check = time_respawn;
    }

    void Update()
    {
        if (PhotonNetwork.isMasterClient == false)
            return;

        if (treasure == null)
        {
            time_check = time_check + Time.deltaTime;

            if (time_check >= time_respawn && treasure == null)
            {
                Create_Treasure_box();
            }
        }
    }

    void Create_Treasure_box()
    {
        // Adopting a found box leaves the timer full, so once that box is gone the next one comes
        // at once.
        GameObject tr = GameObject.FindWithTag("Tresure_box");
        if (tr)
        {
            treasure = tr;
            return;
        }

        // treasure_box 생성
        Transform respawn_position = positions[Random.Range(1, positions.Length)];

        treasure = PhotonNetwork.InstantiateSceneObject("tresure_box", respawn_position.position, respawn_position.rotation, 0, null);
        time_check = 0.0f;
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(time_check);
        }
        else
        {
            this.time_check = (float)stream.ReceiveNext();
        }
    }
}

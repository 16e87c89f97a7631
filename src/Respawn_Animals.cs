/*
 * On the master client, keeps three groups of networked animals topped up: prey, predators and
 * fantasy monsters. Each group has a timer that grows by frame time and triggers a respawn when it
 * reaches that group's period. A respawn counts live scene objects by tag and spawns the
 * shortfall, picking random prefab names and random child points. Prey and predator timers start
 * full, so their first top-up happens on the first master frame, while the fantasy timer starts at
 * zero and waits a full period. The timers are serialized, so a new master client carries on from
 * them.
 */
using UnityEngine;

public class Respawn_Animals : MonoBehaviour
{
    /// <summary>
    /// Spawn points. GetComponentsInChildren includes this object's own Transform first, which the
    /// spawn code skips by starting at index 1.
    /// </summary>
    Transform[] positions;

    /// <summary>
    /// Maximum live count per group. A respawn adds at most the gap between the live count and this
    /// value.
    /// </summary>
    public int prey_Animals_MAX_Count = 5;
    public int predator_Animals_MAX_Count = 1;
    public int fantasy_Animals_Max_Count = 1;
    /// <summary>
    /// Respawn periods in seconds for each group.
    /// </summary>
    public float respawn_prey_animals_check_time = 30.0f;
    public float respawn_Predator_animals_check_time = 600.0f;
    public float respawn_Fantasy_animals_check_time = 1200.0f;

    /// <summary>
    /// Prefab names under Animals/ (prey and predators) or Raid Monsters/ (fantasy). An empty array
    /// turns that group off.
    /// </summary>
    public string[] prey_animals;
    public string[] predator_animals;
    public string[] fantasy_animals;

    /// <summary>
    /// Running timers, serialized so their progress carries over to whichever client is master.
    /// </summary>
    public float prey_animals_check_time = 0.0f;
    public float predator_animals_check_time = 0.0f;
    public float fantasy_animals_check_time = 0.0f;

    bool start_flag = false;

    void Start()
    {
        // Fills the shared EncryptedPlayerPrefs key table with 21 entries, replacing any earlier
        // array.
        EncryptedPlayerPrefs.keys = new string[21];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_01";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_02";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_03";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_04";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_05";
        EncryptedPlayerPrefs.keys[5] = "KEY_PLACEHOLDER_06";
        EncryptedPlayerPrefs.keys[6] = "KEY_PLACEHOLDER_07";
        EncryptedPlayerPrefs.keys[7] = "KEY_PLACEHOLDER_08";
        EncryptedPlayerPrefs.keys[8] = "KEY_PLACEHOLDER_09";
        EncryptedPlayerPrefs.keys[9] = "KEY_PLACEHOLDER_10";
        EncryptedPlayerPrefs.keys[10] = "KEY_PLACEHOLDER_11";
        EncryptedPlayerPrefs.keys[11] = "KEY_PLACEHOLDER_12";
        EncryptedPlayerPrefs.keys[12] = "KEY_PLACEHOLDER_13";
        EncryptedPlayerPrefs.keys[13] = "KEY_PLACEHOLDER_14";
        EncryptedPlayerPrefs.keys[14] = "KEY_PLACEHOLDER_15";
        EncryptedPlayerPrefs.keys[15] = "KEY_PLACEHOLDER_16";
        EncryptedPlayerPrefs.keys[16] = "KEY_PLACEHOLDER_17";
        EncryptedPlayerPrefs.keys[17] = "KEY_PLACEHOLDER_18";
        EncryptedPlayerPrefs.keys[18] = "KEY_PLACEHOLDER_19";
        EncryptedPlayerPrefs.keys[19] = "KEY_PLACEHOLDER_20";
        EncryptedPlayerPrefs.keys[20] = "KEY_PLACEHOLDER_21";

        positions = this.gameObject.GetComponentsInChildren<Transform>();

        // Starting the timers full makes the first master Update spawn prey and predators at once.
        prey_animals_check_time = respawn_prey_animals_check_time;
        predator_animals_check_time = respawn_Predator_animals_check_time;
    }

    void Update()
    {
        if (PhotonNetwork.isMasterClient == false)
            return;

        // Each timer resets to zero instead of subtracting its period, so time left over from a
        // long frame is dropped.
        fantasy_animals_check_time = fantasy_animals_check_time + Time.deltaTime;
        if (fantasy_animals_check_time >= respawn_Fantasy_animals_check_time)
        {
            fantasy_animals_check_time = 0.0f;
            Respawn_Fantasy_Animals();
        }

        predator_animals_check_time = predator_animals_check_time + Time.deltaTime;
        if (predator_animals_check_time >= respawn_Predator_animals_check_time)
        {
            predator_animals_check_time = 0.0f;
            Respawn_Predator_Animals();
        }

        prey_animals_check_time = prey_animals_check_time + Time.deltaTime;
        if (prey_animals_check_time >= respawn_prey_animals_check_time)
        {
            prey_animals_check_time = 0.0f;
            Respawn_Prey_Animals();
        }

    }

    void Respawn_Prey_Animals()
    {
        //초식동물
        if (prey_animals.Length == 0)
            return;

        // Prey counts both DefenseAnimal and EscapeAnimal tags. For example, a max of 5 with 3
        // found gives 2 spawns.
        int animal_count = Get_Count_Prey_Animals();

        if (animal_count >= prey_Animals_MAX_Count)
            return;

        int respawn_count = prey_Animals_MAX_Count - animal_count;

        Debug.Log("===================respawn_count: " + respawn_count);

        for (int count = 0; count < respawn_count; count++)
        {
            // 생성
            int num = Random.Range(0, prey_animals.Length);
            // Integer Random.Range excludes the upper bound. The prefab pick can be any name,
            // repeats included, and the point pick is any index from 1 to Length-1.
            Create_Animals("Animals/" + prey_animals[num], positions[Random.Range(1, positions.Length)].position);
        }
    }

    void Respawn_Predator_Animals()
    {
        //육식동물
        if (predator_animals.Length == 0)
            return;

        int animal_count = Get_Count_Predator_Animals();

        if (animal_count >= predator_Animals_MAX_Count)
            return;

        int respawn_count = predator_Animals_MAX_Count - animal_count;

        for (int count = 0; count < respawn_count; count++)
        {
            // 생성
            int num = Random.Range(0, predator_animals.Length);
            Create_Animals("Animals/" + predator_animals[num], positions[Random.Range(1, positions.Length)].position);
        }
    }

    void Respawn_Fantasy_Animals()
    {
        //판타지 동물
        if (fantasy_animals.Length == 0)
            return;

        int animal_count = Get_Count_Fantasy_Animals();

        if (animal_count >= fantasy_Animals_Max_Count)
            return;

        int respawn_count = fantasy_Animals_Max_Count - animal_count;

        for (int count = 0; count < respawn_count; count++)
        {
            // 생성
            int num = Random.Range(0, fantasy_animals.Length);
            // Fantasy prefabs load from Raid Monsters/ instead of Animals/ and are counted by the
            // Fantasy_AttackAnimal tag.
            Create_Animals("Raid Monsters/" + fantasy_animals[num], positions[Random.Range(1, positions.Length)].position);
        }
    }

    int Get_Count_Predator_Animals()
    {
        return Get_Count_Animals("AttackAnimal");
    }

    public int Get_Count_Fantasy_Animals()
    {
        return Get_Count_Animals("Fantasy_AttackAnimal");
    }

    int Get_Count_Prey_Animals()
    {
        return Get_Count_Animals("DefenseAnimal") + Get_Count_Animals("EscapeAnimal");
    }

    /// <summary>
    /// Counts every active object in the scene with this tag, whatever spawned it.
    /// </summary>
    int Get_Count_Animals(string tag_name)
    {
        GameObject[] tagged_objs = GameObject.FindGameObjectsWithTag(tag_name);
        return tagged_objs.Length;
    }

    void Create_Animals(string animal_name, Vector3 position)
    {
        // Spawned as room scene objects with identity rotation and group 0, not as objects of the
        // master client.
        PhotonNetwork.InstantiateSceneObject(animal_name, position, Quaternion.identity, 0, null);
    }


    void Create_Predator_Animals()
    {

    }

    /// <summary>
    /// Sends the three timers in a fixed order, and readers must take them back in the same order.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(prey_animals_check_time);
            stream.SendNext(predator_animals_check_time);
            stream.SendNext(fantasy_animals_check_time);
        }
        else
        {
            this.prey_animals_check_time = (float)stream.ReceiveNext();
            this.predator_animals_check_time = (float)stream.ReceiveNext();
            this.fantasy_animals_check_time = (float)stream.ReceiveNext();
        }
    }
}

/*
 * Holds settings for an area that spawns enemies: its type, enemy counts, enemy prefabs and a
 * minimum and maximum timer value. Only CreateTimer has a body. It instantiates the timer prefab
 * at the origin and gives the clone's Timer component the requested delay.
 */
using UnityEngine;
using System.Collections;

public class Area : MonoBehaviour
{

    public enum AreaType
    {
        EnemyWithGUN, EnemyWithBazzuka
    }
    public AreaType areaType;

    private iTweenPath[] paths;
    private Transform enemyGameObject;
    private Transform pathGameObject;
    public int maxEnemyCount = 1;

    public int maxEnemy_at_a_Time = 1;

    /// <summary>
    /// CreateTimer instantiates this, so it must be set, with a Timer component, before any call.
    /// </summary>
    private GameObject prefab_timer;

    private ArrayList enemyArray;

    public GameObject enemy_prefab;
    public GameObject previous_enemy_prefab;

    private int random;

    private float time;

    public float timerValueMin = 5.0f;
    public float timerValueMax = 10.0f;

    private Timer enemyGenerationTimer;

    private ArrayList busyPathArray;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    Timer CreateTimer(int delay_)
    {
        GameObject obj_ = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        // Looking up a component by name returns a plain Component, hence the cast. A clone
        // without Timer gives null, and the next line then throws.
        Timer timer_ = (Timer)obj_.GetComponent("Timer");
        timer_.SetTimeDuration(delay_);
        return timer_;
    }
}

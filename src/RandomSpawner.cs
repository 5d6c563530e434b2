/*
 * Drives enemy spawning for the current level. Start reads LevelSelection.LevelOn to choose an
 * interval and a count, and the repeating timer calls repeat_Generate, which picks a spawn point
 * and hands it to SpawnObject. SpawnObject instantiates a random prefab from enemies at that point
 * and points its ZombieAI at player. Levels 7 to 10, 19 and 20 draw their points from
 * positions5_6, and every other level from 1 to 28 draws from positions. Update raises the static
 * levelcomplete_bool once the count of enemies still to spawn reaches zero.
 */
using UnityEngine;

/// <summary>
/// Each level sets a spawn interval and a total enemy count in Start. repeat_Generate then spawns
/// one enemy per tick until the count reaches zero.
/// </summary>
public class RandomSpawner : MonoBehaviour {

	/// <summary>
	/// Enemies still to be spawned, not enemies alive; in this class only repeat_Generate lowers
	/// it, by one per tick.
	/// </summary>
	[HideInInspector]
	public int _noOfEnimies;

	/// <summary>
	/// Set by repeat_Generate just before SpawnObject and cleared inside SpawnObject once the enemy
	/// exists. If SpawnObject throws first, for instance because a prefab has no ZombieAI, the flag
	/// stays true and later ticks spawn nothing.
	/// </summary>
	bool isSpawning;

	public GameObject[] positions;
	public GameObject[] positions5_6;
	/// <summary>
	/// Candidate prefabs, chosen uniformly at random; each must carry ZombieAI, since SpawnObject
	/// writes its player1.
	/// </summary>
	public GameObject[] enemies;

	public GameObject player;

	/// <summary>
	/// Static, so it is shared by every spawner and can be read without a reference; Start clears
	/// it and Update sets it.
	/// </summary>
	public static bool levelcomplete_bool;


	// Use this for initialization
	void Start () {

		// Static fields keep their value across scene loads, so without this reset a finished
		// level would leave the next one already marked complete.
		levelcomplete_bool = false;

		// InvokeRepeating does not call the method during this call, so setting the count after it
		// still lands before the first spawn. For a level outside 1 to 28 no branch matches, no
		// timer starts and the count keeps whatever value it had.
		if (LevelSelection.LevelOn == 1)
		{
			// InvokeRepeating finds the method by its name string, so renaming repeat_Generate
			// stops spawning without a compile error.
			InvokeRepeating("repeat_Generate", 0f, 2f);
			_noOfEnimies = 5;
        }

        if (LevelSelection.LevelOn == 2)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 8;
        }

        if (LevelSelection.LevelOn == 3)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);
            _noOfEnimies = 12;
        }

        if (LevelSelection.LevelOn == 4)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 15;
        }


        if (LevelSelection.LevelOn == 5)
        {
            // Levels 5 to 7 slow the interval to 3 seconds, so at level 5 the 18 enemies appear at
            // 0, 3, 6 and so on up to 51 seconds. From level 5 on the count rises by two per
            // level, reaching 64 at level 28.
            InvokeRepeating("repeat_Generate", 0f, 3f);

            _noOfEnimies = 18;
        }

        if (LevelSelection.LevelOn == 6)
        {
            InvokeRepeating("repeat_Generate", 0f, 3f);

            _noOfEnimies = 20;
        }
        if (LevelSelection.LevelOn == 7)
        {
            InvokeRepeating("repeat_Generate", 0f, 3f);

            _noOfEnimies = 22;
        }

        if (LevelSelection.LevelOn == 8)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 24;
        }

        if (LevelSelection.LevelOn == 9)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 26;
        }

        if (LevelSelection.LevelOn == 10)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 28;
        }

        if (LevelSelection.LevelOn == 11)
        {
            InvokeRepeating("repeat_Generate", 0f, 3f);

            _noOfEnimies = 30;
        }

        if (LevelSelection.LevelOn == 12)
        {
            InvokeRepeating("repeat_Generate", 0f, 3f);

            _noOfEnimies = 32;
        }

        if (LevelSelection.LevelOn == 13)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 34;
        }


        if (LevelSelection.LevelOn == 14)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 36;
        }



        if (LevelSelection.LevelOn == 15)
        {
            InvokeRepeating("repeat_Generate", 0f, 1.5f);

            _noOfEnimies = 38;
        }


        if (LevelSelection.LevelOn == 16)
        {
            InvokeRepeating("repeat_Generate", 0f, 1.5f);

            _noOfEnimies = 40;
        }

        if (LevelSelection.LevelOn == 17)
        {
            InvokeRepeating("repeat_Generate", 0f, 1f);

            _noOfEnimies = 42;
        }

        if (LevelSelection.LevelOn == 18)
        {
            InvokeRepeating("repeat_Generate", 0f, 1f);

            _noOfEnimies = 44;
        }

        if (LevelSelection.LevelOn == 19)
        {
            InvokeRepeating("repeat_Generate", 0f, 1.5f);

            _noOfEnimies = 46;
        }

        if (LevelSelection.LevelOn == 20)
        {
            InvokeRepeating("repeat_Generate", 0f, 1.5f);

            _noOfEnimies = 48;
        }

        if (LevelSelection.LevelOn == 21)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 50;
        }

        if (LevelSelection.LevelOn == 22)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 52;
        }



        if (LevelSelection.LevelOn == 23)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 54;
        }



        if (LevelSelection.LevelOn == 24)
        {
            InvokeRepeating("repeat_Generate", 0f, 2f);

            _noOfEnimies = 56;
        }



        if (LevelSelection.LevelOn == 25)
        {
            InvokeRepeating("repeat_Generate", 0f, 1f);

            _noOfEnimies = 58;
        }


        if (LevelSelection.LevelOn == 26)
        {
            InvokeRepeating("repeat_Generate", 0f, 1f);

            _noOfEnimies = 60;
        }


        if (LevelSelection.LevelOn == 27)
        {
            InvokeRepeating("repeat_Generate", 0f, 1f);

            _noOfEnimies = 62;
        }

        if (LevelSelection.LevelOn == 28)
        {
            InvokeRepeating("repeat_Generate", 0f, 1f);

            _noOfEnimies = 64;
        }

    }


    /// <summary>
    /// Creates one enemy at the spawn point with the given index, reading positions or positions5_6
    /// according to the level, and hands it the player's transform as its chase target.
    /// </summary>
    void SpawnObject(int index)
    {
        // These level lists must match those in repeat_Generate. The index was drawn from the
        // length of the same array this branch reads.
        if (LevelSelection.LevelOn == 1 || LevelSelection.LevelOn == 2 || LevelSelection.LevelOn == 3 || LevelSelection.LevelOn == 4 ||
            LevelSelection.LevelOn == 5 || LevelSelection.LevelOn == 6 || LevelSelection.LevelOn == 11 || LevelSelection.LevelOn == 12 ||
            LevelSelection.LevelOn == 13 || LevelSelection.LevelOn == 14 || LevelSelection.LevelOn == 15 || LevelSelection.LevelOn == 16 ||
            LevelSelection.LevelOn == 17 || LevelSelection.LevelOn == 18 || LevelSelection.LevelOn == 21 || LevelSelection.LevelOn == 22 ||
            LevelSelection.LevelOn == 23 || LevelSelection.LevelOn == 24 || LevelSelection.LevelOn == 25 || LevelSelection.LevelOn == 26 ||
            LevelSelection.LevelOn == 27 || LevelSelection.LevelOn == 28)
        {

            // Integer Random.Range excludes its upper bound, so ran runs from 0 to Length - 1; an
            // empty enemies array yields 0 and the indexing throws.
            int ran = Random.Range(0, enemies.Length);

            GameObject enemy = Instantiate(enemies[ran], positions[index].transform.position, Quaternion.identity);




            enemy.GetComponent<ZombieAI>().player1 = player.transform;

            isSpawning = false;

        }
        // The two level lists do not overlap, so at most one branch runs.
        if (LevelSelection.LevelOn == 7 || LevelSelection.LevelOn == 8 || LevelSelection.LevelOn == 9 || LevelSelection.LevelOn == 10 || LevelSelection.LevelOn == 19 || LevelSelection.LevelOn == 20)
        {

            int ran = Random.Range(0, enemies.Length);
            GameObject enemy = Instantiate(enemies[ran], positions5_6[index].transform.position, Quaternion.identity);
            enemy.GetComponent<ZombieAI>().player1 = player.transform;

            isSpawning = false;

        }

    }

    /// <summary>
    /// Since only spawns lower the count here, the flag turns true right after the last enemy is
    /// created, not when enemies are killed.
    /// </summary>
    void Update()
    {
        if (_noOfEnimies <= 0)
        {
            levelcomplete_bool = true;
        }
    }



    /// <summary>
    /// Called by the timer started in Start. The timer is never cancelled here, so after the count
    /// reaches zero later ticks fail the guard and do nothing.
    /// </summary>
    void repeat_Generate()
    {
        if (!isSpawning && _noOfEnimies > 0)
        {
            isSpawning = true;
            if (LevelSelection.LevelOn == 1 || LevelSelection.LevelOn == 2 || LevelSelection.LevelOn == 3 || LevelSelection.LevelOn == 4 ||
            LevelSelection.LevelOn == 5 || LevelSelection.LevelOn == 6 || LevelSelection.LevelOn == 11 || LevelSelection.LevelOn == 12 ||
            LevelSelection.LevelOn == 13 || LevelSelection.LevelOn == 14 || LevelSelection.LevelOn == 15 || LevelSelection.LevelOn == 16 ||
            LevelSelection.LevelOn == 17 || LevelSelection.LevelOn == 18 || LevelSelection.LevelOn == 21 || LevelSelection.LevelOn == 22 ||
            LevelSelection.LevelOn == 23 || LevelSelection.LevelOn == 24 || LevelSelection.LevelOn == 25 || LevelSelection.LevelOn == 26 ||
            LevelSelection.LevelOn == 27 || LevelSelection.LevelOn == 28)
            {
                SpawnObject(Random.Range(0, positions.Length));
            }
            if (LevelSelection.LevelOn == 7 || LevelSelection.LevelOn == 8 || LevelSelection.LevelOn == 9 || LevelSelection.LevelOn == 10 || LevelSelection.LevelOn == 19 || LevelSelection.LevelOn == 20)
            {
                SpawnObject(Random.Range(0, positions5_6.Length));

            }


            // Counting down after each spawn: at level 1 the count goes 5, 4, 3, 2, 1, 0 with
            // spawns at 0, 2, 4, 6 and 8 seconds, and the next Update then sets
            // levelcomplete_bool.
            _noOfEnimies--;
        }
    }

 

}

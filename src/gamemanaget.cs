/*
 * Builds a track by cloning platform, obstacle and coin prefabs at increasing z positions, both at
 * startup and whenever other code asks for more. Awake reads the chosen ball name from PlayerPrefs
 * and loads seven ball prefabs from Resources, and Start then spawns that ball, five platforms and
 * five objects. Platforms and objects are each chosen by a random index and guarded by per-index
 * "used" flags, so an index repeats only after Update clears the flags. The platform flags clear
 * once five platforms are placed, and the object flags clear once fifteen objects are placed.
 * lastpos and U_object_lastpos only grow, so every new clone lands further along z than the one
 * before.
 */
using System;
using UnityEngine;

public class gamemanaget : MonoBehaviour
{
    /// <summary>
    /// Gap added to U_object_lastpos after each object is placed. U_sizeRandom overwrites it with a
    /// whole number from U_size_min up to U_size_max minus one.
    /// </summary>
    public float U_size;
    public int U_size_min;
    public int U_size_max;
    private float size;
    /// <summary>
    /// Count of platforms spawned since the last reset. plate0 to plate4 each become 1 once their
    /// prefab index has been used in the current cycle.
    /// </summary>
    private int plate;
    private int plate0;
    private int plate1;
    private int plate2;
    private int plate3;
    private int plate4;
    /// <summary>
    /// z position of the next object. It starts at 200 and grows by U_size for every object placed.
    /// </summary>
    private float U_object_lastpos = 200;
    /// <summary>
    /// Count of objects spawned since the last reset. U_obj0 to U_obj23 flag which of the 24 object
    /// slots have been used in this cycle.
    /// </summary>
    private int U_obj;
    private int U_obj0;
    private int U_obj1;
    private int U_obj2;
    private int U_obj3;
    private int U_obj4;
    private int U_obj5;
    private int U_obj6;
    private int U_obj7;
    private int U_obj8;
    private int U_obj9;
    private int U_obj10;
    private int U_obj11;
    private int U_obj12;
    private int U_obj13;
    private int U_obj14;
    private int U_obj15;
    private int U_obj16;
    private int U_obj17;
    private int U_obj18;
    private int U_obj19;
    private int U_obj20;
    private int U_obj21;
    private int U_obj22;
    private int U_obj23;
    [SerializeField]
    private GameObject plateform0;
    [SerializeField]
    private GameObject plateform1;
    [SerializeField]
    private GameObject plateform2;
    [SerializeField]
    private GameObject plateform3;
    [SerializeField]
    private GameObject plateform4;
    /// <summary>
    /// Object prefabs for the 24 slots in U_objectspawnz. Slots 0 to 2 each have their own prefab,
    /// and every later prefab fills three slots, one for each lane.
    /// </summary>
    [SerializeField]
    private GameObject U_object0;
    [SerializeField]
    private GameObject U_object1;
    [SerializeField]
    private GameObject U_object2;
    [SerializeField]
    private GameObject U_object3;
    [SerializeField]
    private GameObject U_object4;
    [SerializeField]
    private GameObject U_object5;
    [SerializeField]
    private GameObject U_object6;
    [SerializeField]
    private GameObject U_coin7;
    [SerializeField]
    private GameObject U_coin8;
    [SerializeField]
    private GameObject U_coin9;
    /// <summary>
    /// z offset of the next platform. It starts at 0 and grows by 350 for each platform placed.
    /// </summary>
    private float lastpos;
    private float lastposball;
    /// <summary>
    /// Last rolled platform index, from 0 to 4, which spawnz reads to pick a prefab.
    /// </summary>
    public int plateformrandom;
    /// <summary>
    /// Last rolled object slot, from 0 to 23, which U_objectspawnz reads.
    /// </summary>
    public int U_objectrandom;
    private string useball;
    private GameObject useBALLS1;
    private GameObject useBALLS2;
    private GameObject useBALLS3;
    private GameObject useBALLS4;
    private GameObject useBALLS5;
    private GameObject useBALLS6;
    private GameObject useBALLS7;
    void Awake()
    {
        // Saved ball name. When the key is missing, no named branch in use_ball matches, so
        // BALLS-1 is spawned.
        useball = PlayerPrefs.GetString("USEBALL");
        useBALLS1 = Resources.Load<GameObject>("ball/BALLS-1");
        useBALLS2 = Resources.Load<GameObject>("ball/BALLS-2");
        useBALLS3 = Resources.Load<GameObject>("ball/BALLS-3");
        useBALLS4 = Resources.Load<GameObject>("ball/BALLS-4");
        useBALLS5 = Resources.Load<GameObject>("ball/BALLS-5");
        useBALLS6 = Resources.Load<GameObject>("ball/BALLS-6");
        useBALLS7 = Resources.Load<GameObject>("ball/BALLS-7");

    }
    void Start()
    {
        // The ball comes first and takes its x from plateform0. Platforms and objects follow.
        use_ball();
        forloop();

        U_objectforloop();
    }

    // Update is called once per frame
    void Update()
    {
        // plate rises by exactly one per platform, so it hits 5 right after the fifth one.
        // Clearing the flags then makes all five prefabs available again. The check runs once per
        // frame, so the reset happens between frames, never during a spawn.
        if(plate == 5)
        {
            plate = 0;
            plate0 = 0;
            plate1 = 0;
            plate2 = 0;
            plate3 = 0;
            plate4 = 0;
        }
        // After 15 objects all 24 slot flags are cleared, so each cycle uses at most 15 of the 24
        // slots.
        if (U_obj == 15)
        {
            U_obj = 0;
            U_obj0 = 0;
            U_obj1 = 0;
            U_obj2 = 0;
            U_obj3 = 0;
            U_obj4 = 0;
            U_obj5 = 0;
            U_obj6 = 0;
            U_obj7 = 0;
            U_obj8 = 0;
            U_obj9 = 0;
            U_obj10 = 0;
            U_obj11 = 0;
            U_obj12 = 0;
            U_obj13 = 0;
            U_obj14 = 0;
            U_obj15 = 0;
            U_obj16 = 0;
            U_obj17 = 0;
            U_obj18 = 0;
            U_obj19 = 0;
            U_obj20 = 0;
            U_obj21 = 0;
            U_obj22 = 0;
            U_obj23 = 0;
        }
    }

    /// <summary>
    /// Spawns the ball prefab whose name matches the saved string, at plateform0's x, height 0.5
    /// and z 0. Any unmatched name falls through to BALLS-1.
    /// </summary>
    private void use_ball()
    {
        if (useball.Equals("BALLS-1"))
        {
            GameObject ball = Instantiate(useBALLS1);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }
        else if (useball.Equals("BALLS-2"))
        {
            GameObject ball = Instantiate(useBALLS2);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }
        else if (useball.Equals("BALLS-3"))
        {
            GameObject ball = Instantiate(useBALLS3);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }
        else if (useball.Equals("BALLS-4"))
        {
            GameObject ball = Instantiate(useBALLS4);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }
        else if (useball.Equals("BALLS-5"))
        {
            GameObject ball = Instantiate(useBALLS5);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }
        else if (useball.Equals("BALLS-6"))
        {
            GameObject ball = Instantiate(useBALLS6);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }
        else if (useball.Equals("BALLS-7"))
        {
            GameObject ball = Instantiate(useBALLS7);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }
        else
        {
            GameObject ball = Instantiate(useBALLS1);
            ball.transform.position = new Vector3(plateform0.transform.position.x, 0.5f, 0);
        }


    }
    /// <summary>
    /// Rolls one index and places five platforms. The flags start clear and each spawn marks one
    /// index, so the five startup platforms are the five prefabs in a random order.
    /// </summary>
    private void forloop()
    {
        setRandomplateform();
        for (int i = 0; i < 5; i += 1)
        {
            spawnz();
        }
    }
    /// <summary>
    /// Rolls the slot and the gap once, then places five objects. The gap changes again only when a
    /// spawn hits a used slot and has to retry.
    /// </summary>
    private void U_objectforloop()
    {
        U_setRandomobject();
        U_sizeRandom();
        for (int i = 0; i < 5; i += 1)
        {
            U_objectspawnz();
        }
    }

    /// <summary>
    /// Adds one more platform after the last one, keeping the current index and flags.
    /// </summary>
    public void createplateform()
    {
        for (int i = 0; i < 1; i += 1)
        {
            spawnz();
        }
    }
        
    /// <summary>
    /// Adds one more object after the last one, continuing from U_object_lastpos.
    /// </summary>
    public void create_one_U_createobject()
    {
        for (int i = 0; i < 1; i += 1)
        {
            U_objectspawnz();
        }
    }
    /// <summary>
    /// Places the platform for plateformrandom if that index is unused this cycle. Otherwise it
    /// rerolls and calls itself until it reaches a free index, so it needs at least one of the five
    /// flags to be clear. Example: with lastpos 0, the first platform goes to z 0 plus size and
    /// lastpos becomes 350, so the next one lands at 350 plus size.
    /// </summary>
    private void spawnz()
    {
        if (plateformrandom == 0 && plate0 != 1)
        {
            var plate_clone0 = Instantiate(plateform0);
            // Every platform copies plateform0's x and y, whichever prefab was cloned, so all
            // platforms line up along one axis.
            plate_clone0.transform.position = new Vector3(plateform0.transform.position.x, plateform0.transform.position.y, lastpos +size);
            lastpos = lastpos + 350;
            plate = plate + 1;
            plate0 = 1;
        }
        else if (plateformrandom == 1 && plate1 != 1)
        {
            var plate_clone1 = Instantiate(plateform1);
            plate_clone1.transform.position = new Vector3(plateform0.transform.position.x, plateform0.transform.position.y, lastpos + size);
            lastpos = lastpos + 350;
            plate = plate + 1;
            plate1 = 1;
        }
        else if (plateformrandom == 2 && plate2 != 1)
        {
            var plate_clone2 = Instantiate(plateform2);
            plate_clone2.transform.position = new Vector3(plateform0.transform.position.x, plateform0.transform.position.y, lastpos + size);
            lastpos = lastpos + 350;
            plate = plate + 1;
            plate2 = 1;
        }
        else if (plateformrandom == 3 && plate3 != 1)
        {
            var plate_clone3 = Instantiate(plateform3);
            plate_clone3.transform.position = new Vector3(plateform0.transform.position.x, plateform0.transform.position.y, lastpos + size);
            lastpos = lastpos + 350;
            plate = plate + 1;
            plate3 = 1;
        }
        else if (plateformrandom == 4 && plate4 != 1)
        {
            var plate_clone4 = Instantiate(plateform4);
            plate_clone4.transform.position = new Vector3(plateform0.transform.position.x, plateform0.transform.position.y, lastpos + size);
            lastpos = lastpos + 350;
            plate = plate + 1;
            plate4 = 1;
        }
        else
        {
            // The index was taken, so it rolls again and retries. plate, lastpos and the flags
            // change only in the branch that finally spawns.
            setRandomplateform();
            spawnz();
        }
    }
    /// <summary>
    /// Places the object for U_objectrandom if that slot is unused this cycle, at z
    /// U_object_lastpos, and then advances that position by U_size. A used slot triggers a reroll
    /// and a recursive retry. Each slot sets a fixed prefab, lane x (0, 3 or -3) and height y.
    /// </summary>
    private void U_objectspawnz()
    {
        if (U_objectrandom == 0 && U_obj0 != 1)
        {
            var object_clone0 = Instantiate(U_object0);
            // Example: with U_object_lastpos 200 and U_size 30, this object sits at z 200, and the
            // next one is placed at z 230.
            object_clone0.transform.position = new Vector3(0, 1, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj0 = 1;
        }
        else if (U_objectrandom == 1 && U_obj1 != 1)
        {
            var object_clone1 = Instantiate(U_object1);
            object_clone1.transform.position = new Vector3(0, 1, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj1 = 1;
        }
        else if (U_objectrandom == 2 && U_obj2 != 1)
        {
            var object_clone2 = Instantiate(U_object2);
            object_clone2.transform.position = new Vector3(0, 1, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj2 = 1;
        }
        else if (U_objectrandom == 3 && U_obj3 != 1)
        {
            var object_clone3 = Instantiate(U_object3);
            object_clone3.transform.position = new Vector3(0, 0.8f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj3 = 1;
        }
        else if (U_objectrandom == 4 && U_obj4 != 1)
        {
            // Slots 3 to 5 clone the same prefab and differ only in lane, at x 0, 3 and -3. Each
            // later triple follows the same pattern with its own prefab.
            var object_clone4 = Instantiate(U_object3);
            object_clone4.transform.position = new Vector3(3, 0.8f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj4 = 1;
        }
        else if (U_objectrandom == 5 && U_obj5 != 1)
        {
            var object_clone5 = Instantiate(U_object3);
            object_clone5.transform.position = new Vector3(-3, 0.8f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj5 = 1;

        }
        else if (U_objectrandom == 6 && U_obj6 != 1)
        {
            var object_clone6 = Instantiate(U_object4);
            // Height is set per prefab: 0.369 here, 0.8 for U_object3, 0.76 for U_object5, 1 for
            // U_object6 and 0.5 for the coins.
            object_clone6.transform.position = new Vector3(0, 0.369f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj6 = 1;
        }
        else if (U_objectrandom == 7 && U_obj7 != 1)
        {
            var object_clone7 = Instantiate(U_object4);
            object_clone7.transform.position = new Vector3(3, 0.369f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj7 = 1;
        }
        else if (U_objectrandom == 8 && U_obj8 != 1)
        {
            var object_clone8 = Instantiate(U_object4);
            object_clone8.transform.position = new Vector3(-3, 0.369f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj8 = 1;

        }
        else if (U_objectrandom == 9 && U_obj9 != 1)
        {
            var object_clone9 = Instantiate(U_object5);
            object_clone9.transform.position = new Vector3(0, 0.76f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj9 = 1;

        }
        else if (U_objectrandom == 10 && U_obj10 != 1)
        {
            var object_clone10 = Instantiate(U_object5);
            object_clone10.transform.position = new Vector3(3, 0.76f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj10 = 1;
        }
        else if (U_objectrandom == 11 && U_obj11 != 1)
        {
            var object_clone11 = Instantiate(U_object5);
            object_clone11.transform.position = new Vector3(-3, 0.76f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj11 = 1;

        }
        else if (U_objectrandom == 12 && U_obj12 != 1)
        {
            var object_clone12 = Instantiate(U_object6);
            object_clone12.transform.position = new Vector3(0, 1, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj12 = 1;
        }
        else if (U_objectrandom == 13 && U_obj13 != 1)
        {
            var object_clone13 = Instantiate(U_object6);
            object_clone13.transform.position = new Vector3(3, 1, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj13 = 1;
        }
        else if (U_objectrandom == 14 && U_obj14 != 1)
        {
            var object_clone14 = Instantiate(U_object6);
            object_clone14.transform.position = new Vector3(-3, 1, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj14 = 1;

        }
        else if (U_objectrandom == 15 && U_obj15 != 1)
        {
            // Slots 15 to 23 hold the three coin prefabs, each in all three lanes at height 0.5.
            var object_clone15 = Instantiate(U_coin7);
            object_clone15.transform.position = new Vector3(0, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj15 = 1;

        }
        else if (U_objectrandom == 16 && U_obj16 != 1)
        {
            var object_clone16 = Instantiate(U_coin7);
            object_clone16.transform.position = new Vector3(3, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj16 = 1;

        }
        else if (U_objectrandom == 17 && U_obj17 != 1)
        {
            var object_clone17 = Instantiate(U_coin7);
            object_clone17.transform.position = new Vector3(-3, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj17 = 1;

        }
        else if (U_objectrandom == 18 && U_obj18 != 1)
        {
            var object_clone18 = Instantiate(U_coin8);
            object_clone18.transform.position = new Vector3(0, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj18 = 1;
        }
        else if (U_objectrandom == 19 && U_obj19 != 1)
        {
            var object_clone19 = Instantiate(U_coin8);
            object_clone19.transform.position = new Vector3(3, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj19 = 1;
        }
        else if (U_objectrandom == 20 && U_obj20 != 1)
        {
            var object_clone20 = Instantiate(U_coin8);
            object_clone20.transform.position = new Vector3(-3, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj20 = 1;

        }
        else if (U_objectrandom == 21 && U_obj21 != 1)
        {
            var object_clone21 = Instantiate(U_coin9);
            object_clone21.transform.position = new Vector3(0, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj21 = 1;
        }
        else if (U_objectrandom == 22 && U_obj22 != 1)
        {
            var object_clone22 = Instantiate(U_coin9);
            object_clone22.transform.position = new Vector3(3, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj22 = 1;
        }
        else if (U_objectrandom == 23 && U_obj23 != 1)
        {
            var object_clone23 = Instantiate(U_coin9);
            object_clone23.transform.position = new Vector3(-3, 0.5f, U_object_lastpos);
            U_object_lastpos = U_object_lastpos + U_size;
            U_obj = U_obj + 1;
            U_obj23 = 1;
        }

        else
        {
            // Rolls a new slot and retries. U_size is rerolled only after the retry has placed its
            // object, so the new gap applies from the following object onward. Example: with gap
            // 30, a retry at z 260 still advances to 290, and only the object after that uses the
            // new gap.
            U_setRandomobject();
            U_objectspawnz();
            U_sizeRandom();
        }
    }

    private void setRandomplateform()
    {
        // Integer Range excludes the upper bound, so the result is 0 to 4, one value for each
        // platform prefab.
        plateformrandom = UnityEngine.Random.Range(0, 5);
    }
    private void U_setRandomobject()
    {
        // Gives 0 to 23, covering all 24 object slots.
        U_objectrandom = UnityEngine.Random.Range(0, 24);
    }
    private void U_sizeRandom()
    {
        // Integer Range, so U_size is a whole number from U_size_min to U_size_max minus one. With
        // 20 and 40 the gap is 20 to 39, and equal bounds give U_size_min.
        U_size = UnityEngine.Random.Range(U_size_min, U_size_max);
    }
}

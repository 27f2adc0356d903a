/*
 * A pooled track tile that gathers its collectables and obstacles on Awake, initializes
 * collectables each time it is spawned, and on Despawn resets them all before returning itself to
 * the pool it came from. Player crossings reach the TileManager through OnTileTrigger.
 */
using UnityEngine;

public class TileScript : BaseMonoBehaviour, IPoolObject
{
    TileManager tileManager;

    SpawnPool myPool;
    public Transform tileEndRef;

    int tileIndex;

    //------OBSTACLE_SECTION---------//
    public bool hasCollectables;
    public bool hasObstacles;
    BaseObstacle[] obstacles;
    //-------------------------------//

    //------COLLECTABLE_SECTION-------//
    public Transform collectablesParent;
    BaseCollectable[] collectables;
    //-------------------------------//

    #region INIT
    public override void Awake()
    {
        base.Awake();
        SearchCollectablesInTile();
        SearchObstaclesInTile();
    }
	
	void Start ()
    {
        // Cached in Start; OnTileTrigger relies on this field, so a trigger before Start would
        // meet a null manager.
        tileManager = TileManager.Instance;
	}
    #endregion

    public void OnTileTrigger()
    {
        tileManager.OnTileTrigger();
    }

    public void ResetTile()
    {
        this.ResetCollectables();
        this.ResetObstacles();
    }

    public void ResetObstacles()
    {
        if (obstacles != null)
        {
            for (int i = 0; i < obstacles.Length; ++i)
            {
                obstacles[i].Reset();
            }
        }
    }

    public void ResetCollectables()
    {
        if (collectables != null)
        {
            for (int i = 0; i < collectables.Length; ++i)
            {
                collectables[i].Reset();
            }
        }
    }

    public void SetTileIndex(int iTileIndex)
    {
        tileIndex = iTileIndex;
    }

    #region Collectables_Methods
    void SearchCollectablesInTile()
    {
        // Filled only on the first search, with one entry per direct child of collectablesParent;
        // a child without BaseCollectable gives a null entry.
        if (hasCollectables && collectables == null)
        {
            collectables = new BaseCollectable[collectablesParent.childCount];

            for (int i = 0; i < collectables.Length; ++i)
            {
                collectables[i] = collectablesParent.GetChild(i).GetComponent<BaseCollectable>();
            }
        }
    }

    void InitializeCollectables()
    {
        if (collectables != null)
        {
            for (int i = 0; i < collectables.Length; ++i)
            {
                collectables[i].Initialize();
            }
        }
    }
    #endregion

    #region Obstacles_Methods
    public void SearchObstaclesInTile()
    {
        if (hasObstacles && obstacles == null)
        {
            // Unlike collectables, obstacles are gathered from this object and all its
            // descendants.
            obstacles = GetGameObject().GetComponentsInChildren<BaseObstacle>();
        }

    }
    #endregion

    #region POOL
    public void OnSpawn(SpawnPool pMyPool)
    {
        // The pool is kept so Despawn hands the object back to the same pool.
        myPool = pMyPool;

        InitializeCollectables();
    }

    public void Despawn()
    {
        // Resetting first means the next spawn reuses the tile with its obstacles and collectables
        // reset.
        ResetTile();
        myPool.Despawn(GetGameObject());
    }

    public void DespawnIn (float fDelay)
    {

    }

    public void OnDespawn()
    {

    }
    #endregion
}

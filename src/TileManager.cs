/*
 * Builds an endless track from pooled tiles: five tiles are placed end to end at start, each from
 * a pool chosen by a weighted random roll, and tiles report the player's progress through the
 * static Instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileManager : MonoBehaviour {

    static TileManager m_instance;
	Vector3				m_nextSpawnPos;
    public int lowRate = 10;
    public int mediumRate = 40;
    public int highRate = 70;
    public SpawnPool[] highRateTiles;
    public SpawnPool[] normalRateTiles;
    public SpawnPool[] lowRateTiles;
    List<TileScript> m_spawnedTiles;
    int m_curPlayerTileIndex;

    #region STATIC_SINGLETON
    public static TileManager Instance
    {
        get
        {
            return m_instance;
        }

        set
        {
            m_instance = value;
        }
    }
    #endregion

    void Awake()
    {
        Instance = this;
    }

    public void Start ()
    {
		// The first tile starts 10 units ahead on z; each later tile starts where the previous
		// tile's end marker sits.
		m_nextSpawnPos	= new Vector3 (0f, 0f, 10f);
        m_spawnedTiles = new List<TileScript>();

        CreateTiles(5);
	}

    void CreateTiles(int iCount)
    {
        for (int i = 0; i < iCount; ++i)
        {
            TileScript tempTile = GetTileFromRandomPool();
            tempTile.SetTileIndex(m_curPlayerTileIndex);

            m_nextSpawnPos = tempTile.tileEndRef.position;

            m_spawnedTiles.Add(tempTile);
        }
    }

    TileScript GetTileFromRandomPool()
    {
        int rand = Random.Range(0, 100);
        // Roll 0 to 99: below lowRate (10) picks low-rate tiles, below mediumRate (40) normal
        // ones, and 40 to 99 high-rate ones, so with the defaults the shares are 10%, 30% and 60%.
        if (rand < lowRate)
        {
            int index = Random.Range(0, lowRateTiles.Length);
            Debug.Log(index);
            return lowRateTiles[index].Spawn<TileScript>(m_nextSpawnPos, Quaternion.identity);
        }
        if (rand < mediumRate)
        {
            int index = Random.Range(0, normalRateTiles.Length);
            return normalRateTiles[index].Spawn<TileScript>(m_nextSpawnPos, Quaternion.identity);
        }

        int index2 = Random.Range(0, highRateTiles.Length);
        return highRateTiles[index2].Spawn<TileScript>(m_nextSpawnPos, Quaternion.identity);
    }

	public void OnTileTrigger ()
    {
        ++m_curPlayerTileIndex;
        // From the third trigger on, every trigger despawns the oldest tile and appends a new one,
        // keeping five in the list.
        if (m_curPlayerTileIndex >= 3)
        {
            m_spawnedTiles[0].Despawn();
            m_spawnedTiles.RemoveAt(0);

            CreateTiles(1);
        }	
	}
}

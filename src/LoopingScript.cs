/*
 * Recycles three terrains in a column along z so the ground seems endless as the player moves.
 * Start places them in the middle column of a 3x3 grid, and UpdateTerrainPositionsAndNeighbors
 * puts [1,0] ahead of [1,1] and [1,2] behind it, then links them as neighbours. Each frame, Update
 * finds the terrain under the player's z. If it is not the centre one, the grid rotates and the
 * positions are rebuilt. Every third shift swaps slot [1,0] between linkedTerrain2 and
 * linkedTerrain11.
 */
using UnityEngine;

public class LoopingScript : MonoBehaviour {
	private Terrain[,] _terrainGrid = new Terrain[3,3];
	public Terrain linkedTerrain1;
	public Terrain linkedTerrain11;
	public Terrain linkedTerrain111;
	public Terrain linkedTerrain2;
	public GameObject PlayerObject;
	private bool envi1 = true;
	int count;
	private bool envi2 ;
	
	// Use this for initialization

	void Start () {
		_terrainGrid[1,1] = linkedTerrain1;
		_terrainGrid[1,0] = linkedTerrain11;
		_terrainGrid[1,2] = linkedTerrain111;
		UpdateTerrainPositionsAndNeighbors();
	}
	
	void UpdateTerrainPositionsAndNeighbors()
	{
		// Positions come from the centre terrain: with the centre at z=0 and a size of 500, [1,0]
		// goes to 500 and [1,2] to -500.
		_terrainGrid[1,0].transform.position = new Vector3
			(_terrainGrid[1,1].transform.position.x ,
			 _terrainGrid[1,1].transform.position.y,
			 _terrainGrid[1,1].transform.position.z + _terrainGrid[1,1].terrainData.size.z
			 );
		
		_terrainGrid[1,2].transform.position = new Vector3
			(_terrainGrid[1,1].transform.position.x ,
			 _terrainGrid[1,1].transform.position.y,
			 _terrainGrid[1,1].transform.position.z - _terrainGrid[1,1].terrainData.size.z
			 );
		_terrainGrid[1,0].SetNeighbors(null,null,null,_terrainGrid[1,1]);
		_terrainGrid[1,1].SetNeighbors(null,_terrainGrid[1,0],null,_terrainGrid[1,2]);
		_terrainGrid[1,2].SetNeighbors(null,_terrainGrid[1,1],null,null);
	}
	// Update is called once per frame
	void Update () {
		Vector3 PlayerPos = new Vector3 (PlayerObject.transform.position.x,PlayerObject.transform.position.y,PlayerObject.transform.position.z);
		
		Terrain searchingForThis = null;
		
		int xShift = 0;
		int zShift = 0;
		// Only row 1 is searched, so xShift is always 0.
		for(int i=1;i<2;i++){
			for(int j=0;j<3;j++)
			{
				if(PlayerPos.z >= _terrainGrid[i,j].transform.position.z
				   && PlayerPos.z <= _terrainGrid[i,j].transform.position.z
				   + _terrainGrid[i,j].terrainData.size.z)
				{
					searchingForThis = _terrainGrid[i,j];
					xShift = 1-i;
					// Player in [1,0] gives zShift 1, so every terrain moves one slot down with
					// wraparound and the one ahead becomes the centre.
					zShift = 1-j;
					break;
				}
			}
			if(searchingForThis!=null )
				break;
			
			
		}
		
		// A null result also differs from the centre; then zShift is 0, the grid stays as it is,
		// count rises and positions are rebuilt.
		if(searchingForThis != _terrainGrid[1,1]){

			count = count + 1;

			Terrain[,] shiftedGrid = new Terrain[3,3];
			for(int i=0;i<3;i++){
				for(int j=0;j<3;j++)
				{
					int x = i+xShift, z = j + zShift;
					// Wraps indices around the 3x3 grid, so 3 becomes 0 and -1 becomes 2.
					if (x < 0) x = 2;
					else if (x>2) x = 0;
					
					if (z< 0) z = 2;
					else if (z>2) z = 0;
					
					shiftedGrid[x, z] = _terrainGrid[i,j];
				}
			}
			_terrainGrid = shiftedGrid;

			// The first block resets count to 0, so at most one of these two swaps runs per shift.
			if(count > 2 && envi1 ==true){
				Debug.Log ("envi 1....1");
				_terrainGrid[1,0]=null;
				// The terrain that was in [1,0] is dropped from the grid in favour of
				// linkedTerrain2.
				_terrainGrid[1,0]=linkedTerrain2;
				count = 0;
				envi1 = false;
				envi2 = true;
			}
			
			
			if(count > 2 && envi2 ==true){
				Debug.Log ("envi 2....1");
				_terrainGrid[1,0]=null;
				_terrainGrid[1,0]=linkedTerrain11;
				count = 0;
				envi1 = true;
				envi2 = false;
			}
			
			UpdateTerrainPositionsAndNeighbors();
		}
		
	}
}

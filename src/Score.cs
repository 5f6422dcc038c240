using UnityEngine;

/// <summary>
/// Counts thrown balls, baskets and points: 2 a basket, 3 from beyond the line, times x2 or x3 for
/// a streak of baskets in a row.
/// </summary>
public class Score : MonoBehaviour {
	
	public Limitation limitation;
	public int points;
	public int balls;
	public int baskets;
	
	//multiplicadores
	public bool boolx2x3;
	public int counterx2;
	public int counterx3;
	public bool fireBall;
	
	private HUD hudScript;
	
	void Start () {
		hudScript = GameObject.FindWithTag("Hud").GetComponent<HUD>();
	}
	
	public void CounterBalls(int n){
		balls += n;
	}
	
	public void PlusBalls(int n){
		
		baskets += n;
		
		int multiplicador = 1;
		if(hudScript.pasodex2ax3 == 1)
			multiplicador = 3;
		else if(boolx2x3)
			multiplicador = 2;
		
		if(limitation.triple)
			points += 3 * n * multiplicador;
		else
			points += 2 * n * multiplicador;
		
		// Three baskets in a row turn on x2, three more x3 and the fire ball.
		if(!boolx2x3)
		{
			counterx2++;
			if(counterx2 >= 3)
				boolx2x3 = true;
		}
		else if(hudScript.pasodex2ax3 == 0)
		{
			counterx3++;
			if(counterx3 >= 3)
			{
				hudScript.pasodex2ax3 = 1;
				fireBall = true;
			}
		}
	}
}

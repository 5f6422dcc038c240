using UnityEngine;

/// <summary>
/// The ball in hand: power grows while Fire1 is held, and on release one power tier is set and the
/// ball is thrown from in front of the camera. Ball reads the tier and clears the power.
/// </summary>
public class Shoot : MonoBehaviour {
	
	public GameObject bola;
	public AudioClip[] sounds;
	public bool inHand;
	public float power;
	
	//fuerza del lanzamiento
	public bool low;
	public bool low2;
	public bool medium;
	public bool medium2;
	public bool high;
	public bool high2;
	
	private bool cargando;
	private AudioSource source;
	
	void Start () {
		source = gameObject.AddComponent<AudioSource>();
	}
	
	void Update () {
		
		if(!inHand)
			return;
		
		if(Input.GetButton("Fire1"))
		{
			power += Time.deltaTime;
			cargando = true;
		}
		else if(cargando)
		{
			// One tier up every 0.25 seconds held.
			cargando = false;
			low = power < 0.25f;
			low2 = power >= 0.25f && power < 0.5f;
			medium = power >= 0.5f && power < 0.75f;
			medium2 = power >= 0.75f && power < 1f;
			high = power >= 1f && power < 1.25f;
			high2 = power >= 1.25f;
			
			Instantiate(bola, transform.position + transform.forward, Quaternion.identity);
			inHand = false;
		}
	}
	
	public void PlaySound(int index, float volume){
		source.clip = sounds[index];
		source.volume = volume;
		source.Play();
	}
}

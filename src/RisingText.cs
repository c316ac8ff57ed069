using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class RisingText : MonoBehaviour {
	
	// Defaults for a text that nobody sets up: it rises 1 unit a second and fades over 2 seconds.
	// setup replaces them, and Start, which runs later, leaves them as they are.
	Vector3 velocity = new Vector3(0, 1, 0);
	float alpha;
	float life_loss = 0.5f;
	Camera cam;
	public Color color = Color.white;

	/// <summary>
	/// Duration is the time in seconds until the text is fully transparent. A duration of zero
	/// makes life_loss infinite, so the text is removed on its first frame.
	/// </summary>
	public void setup(int points, float duration, float rise_speed)
	{
		GetComponent<TextMesh>().text = points.ToString ();
		life_loss = 1 / duration;
		velocity = new Vector3(0, rise_speed, 0);
	}

	void Start () {
		alpha = 1;
		cam = GameObject.Find ("Main Camera").GetComponent<Camera> ();

	}
	
	void Update () {
		transform.Translate(velocity * Time.deltaTime);

		// Alpha falls linearly. With life_loss 0.5, alpha goes from 1 to 0 in 2 seconds.
		alpha -= Time.deltaTime * life_loss;
		GetComponent<Renderer>().material.color = new Color (color.r, color.g, color.b, alpha);
		if(alpha <= 0) Destroy(gameObject);

		transform.LookAt (cam.transform.position);
		// Copies the camera's rotation so the text stays parallel to the screen.
		transform.rotation = cam.transform.rotation;
	}
}

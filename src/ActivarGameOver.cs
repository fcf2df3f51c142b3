/*
 * Declares the end-of-match screen for two players. Start subscribes this component to two
 * notification names that match its two win methods. Each win method reads the running score from
 * the EstadoJuego object and adds one point for the winner. It then swaps the pause camera for the
 * game-over camera and writes a coloured winner banner and the score line. Finally it posts a
 * notification naming the winning side.
 */
using UnityEngine;
using UnityEngine.UI;


public class ActivarGameOver : MonoBehaviour {


	public 	GameObject 	CameraGameOver, AnuncioGanador, Scores;
	public GameObject CameraPause;
	public int gametype;
	public int scoreP1, scoreP2;

	void Start () {
		// The observer names are the same strings as the method names below, so renaming either
		// side breaks the link.
		NotificationCenter.DefaultCenter().AddObserver(this, "P1WINSLOL");
		NotificationCenter.DefaultCenter().AddObserver(this, "P2WINSLOL");
	}

	void P1WINSLOL ()
	{
		EstadoJuego Estado = GameObject.Find("EstadoJuego").GetComponent<EstadoJuego>();
		// The incremented total lives only in this component's fields and is not written back to
		// EstadoJuego here. For example, stored 2-1 displays "3 - 1".
		scoreP1 = Estado.scoreP1 + 1;
		scoreP2 = Estado.scoreP2;

		CameraPause.SetActive(false);
		CameraGameOver.SetActive (true);
		// GameObject.Find only returns active objects. Looking the banner up after CameraGameOver
		// is activated lets it be found if it sits under that object.
		AnuncioGanador = GameObject.Find ("AnuncioGanador");
		AnuncioGanador.GetComponent<TextMesh>().text = "...And thus the battle ends!!\n" +
			"The green team is victorious!\n" +
			"To the victor goes the spoils.";
		AnuncioGanador.GetComponent<TextMesh>().color = Color.green;

		// Other listeners receive this only after the camera swap and banner text are done.
		NotificationCenter.DefaultCenter().PostNotification(this, "ganaP1");

		Scores = GameObject.Find ("Scores");
		Scores.GetComponent<TextMesh>().text = "Current score is: " + scoreP1 + " - " + scoreP2;
	}

	void P2WINSLOL ()
	{
		EstadoJuego Estado = GameObject.Find("EstadoJuego").GetComponent<EstadoJuego>();
		scoreP1 = Estado.scoreP1;
		scoreP2 = Estado.scoreP2 + 1;

		CameraPause.SetActive(false);
		CameraGameOver.SetActive (true);
		AnuncioGanador = GameObject.Find ("AnuncioGanador");
		AnuncioGanador.GetComponent<TextMesh>().text = "...And thus the battle ends!!\n" +
			"The red team is victorious!\n" +
			"To the victor goes the spoils.";
		AnuncioGanador.GetComponent<TextMesh>().color = Color.red;

		NotificationCenter.DefaultCenter().PostNotification(this, "ganaP2");

		Scores = GameObject.Find ("Scores");
		Scores.GetComponent<TextMesh>().text = "Current score is: " + scoreP1 + " - " + scoreP2;
	}

	void Update () {
	
	}

}

/*
 * Copies both players' scores from the EstadoJuego object into the score text meshes once, at
 * scene start.
 */
using UnityEngine;

public class CargarMarcador : MonoBehaviour
{
	GameObject ScorePlayer1, ScorePlayer2;
	int scoreP1, scoreP2;
	
	void Start ()
	{
		EstadoJuego estadoJuego = GameObject.Find("EstadoJuego").GetComponent<EstadoJuego>();
		scoreP1 = estadoJuego.scoreP1;
		scoreP2 = estadoJuego.scoreP2;
		ScorePlayer1 = GameObject.Find("ScoreP1");
		ScorePlayer1.GetComponent<TextMesh>().text = scoreP1.ToString();
		// Each score is written to two TextMesh objects, the text and its shadow copy, so the same
		// field is reused for the second lookup.
		ScorePlayer1 = GameObject.Find("ScoreP1 Shadow");
		ScorePlayer1.GetComponent<TextMesh>().text = scoreP1.ToString();
		
		ScorePlayer2 = GameObject.Find("ScoreP2");
		ScorePlayer2.GetComponent<TextMesh>().text = scoreP2.ToString();
		ScorePlayer2 = GameObject.Find("ScoreP2 Shadow");
		ScorePlayer2.GetComponent<TextMesh>().text = scoreP2.ToString();
	}
	
	void Update () 
	{
		
	}
}

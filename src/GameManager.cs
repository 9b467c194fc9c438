using System.Collections.Generic;
using UnityEngine;

// Classe que controla a partida e os turnos dos times.
public class GameManager : MonoBehaviour {
	public List<TeamManager> teams;                 // Times, na ordem dos turnos.
	public bool randomSpawn = false;                // Spawn aleatorio?
	public List<SpawnPoint> randomSpawnPoints;      // Pontos de spawn compartilhados pelos times.
	int currentTeam;                                // Time do turno atual.
	bool isGameover = false;                        // A partida acabou?

	// Inicia a partida: spawna os times e da o turno ao primeiro.
	public void Start () {
		randomSpawnPoints = new List<SpawnPoint> ((SpawnPoint[]) FindObjectsOfType (typeof(SpawnPoint)));
		foreach (TeamManager team in teams) {
			team.SpawnTeam (randomSpawn);
		}
		currentTeam = 0;
		teams [currentTeam].SetTeamEnabled (true);
		teams [currentTeam].EnableTeamMember (0);
	}
	// Encerra o turno do time atual.
	private void EndTurn () {
		teams [currentTeam].SetTeamEnabled (false);
		teams [currentTeam].DisableAllTeamMembers ();
	}
	// Passa o turno para o proximo time.
	public void ForceEndTurn () {
		if (isGameover) {
			return;
		}
		EndTurn ();
		currentTeam = (currentTeam + 1) % teams.Count;
		teams [currentTeam].SetTeamEnabled (true);
		teams [currentTeam].EnableActiveTeamMember ();
	}
	// Encerra a partida quando um time foi eliminado.
	public void CheckGameover () {
		foreach (TeamManager team in teams) {
			if (team.IsEliminated ()) {
				Debug.Log ("Fim de jogo: o time " + team.team + " foi eliminado.");
				EndTurn ();
				isGameover = true;
			}
		}
	}
}

using UnityEngine;

// Classe que representa um inimigo controlado pela IA.
public class AIEnemy : MonoBehaviour {
	public TeamManager teamManager;     // Time do inimigo.

	// Getters e Setters.
	public void SetSpawnPoint (SpawnPoint point) {
		// Posiciona o inimigo no ponto de spawn.
		transform.position = point.transform.position;
		transform.rotation = point.transform.rotation;
	}
	public void SetTeamManager (TeamManager team) {
		teamManager = team;
	}
	public void SetEnabled (bool enabled) {
		this.enabled = enabled;
	}
}

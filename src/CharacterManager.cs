using UnityEngine;

// Classe que representa um personagem de um time.
public class CharacterManager : MonoBehaviour {
	public SpawnPoint spawnPoint;                   // Ponto de spawn do personagem.
	public TeamManager teamManager;                 // Time do personagem.
	public CharacterManager targetTeamMember;       // Alvo do personagem.
	public bool isCurrentPlayer = false;            // Eh o personagem atual?
	public bool isIconEnabled = false;              // O icone esta habilitado?

	// Getters e Setters.
	public void SetSpawnPoint (SpawnPoint point) {
		spawnPoint = point;
	}
	public void SetTeamManager (TeamManager team) {
		teamManager = team;
	}
	public void SetTargetTeamMember (CharacterManager targetMember) {
		targetTeamMember = targetMember;
	}
	public void SetCurrentPlayer (bool current) {
		isCurrentPlayer = current;
	}
	public void SetIconEnabled (bool iconEnabled) {
		isIconEnabled = iconEnabled;
	}
	public void SetEnabled (bool enabled) {
		this.enabled = enabled;
	}
	// Libera o controle do personagem.
	public void DisablePlayer () {
		SetEnabled (false);
		SetCurrentPlayer (false);
	}
}

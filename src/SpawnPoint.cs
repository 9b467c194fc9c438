using UnityEngine;

// Classe que representa um ponto de spawn.
public class SpawnPoint : MonoBehaviour {
	public int team;    // Time desse ponto de spawn (par ou impar).
}

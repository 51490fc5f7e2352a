using UnityEngine;

/// <summary>
/// The collections screen: one coin for each of the 20 ranks, shown once that rank is reached.
/// </summary>
public class CollectionsController : MonoBehaviour {
	public PackedSprite[] coins;

	void Start () {
		SetUpCoins();
	}

	public void SetUpCoins () {
		Manager manager = Manager.Instance();
		bool[] ranks = {
			manager.rank1, manager.rank2, manager.rank3, manager.rank4, manager.rank5,
			manager.rank6, manager.rank7, manager.rank8, manager.rank9, manager.rank10,
			manager.rank11, manager.rank12, manager.rank13, manager.rank14, manager.rank15,
			manager.rank16, manager.rank17, manager.rank18, manager.rank19, manager.rank20
		};
		for (int i = 0; i < coins.Length; i++) {
			coins[i].Hide(!ranks[i]);
		}
	}
}

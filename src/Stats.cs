/*
 * Fills the statistics panel with the favourite car's name and per-mode counters read from
 * SaveGameHandler by string key. SetUp must be called each time the panel should show fresh
 * values, because nothing here updates the labels on its own.
 */
using UnityEngine;

public class Stats : MonoBehaviour {
	[SerializeField] private UILabel faveLabel;
	[SerializeField] private UILabel dropsLabel;
	[SerializeField] private UILabel CoinWins;
	[SerializeField] private UILabel CoinBest;
	[SerializeField] private UILabel FalgWins;
	[SerializeField] private UILabel FlagBest;
	[SerializeField] private UILabel ZombieWins;
	[SerializeField] private UILabel SurvivorWins;
	[SerializeField] private UILabel ZombieTags;
	[SerializeField] private UILabel EndWins;
	[SerializeField] private UILabel EndBest;
	[SerializeField] private UILabel DeathWins;
	[SerializeField] private UILabel DeathBest;
	[SerializeField] private UILabel StuntWins;
	[SerializeField] private UILabel StuntBest;

	public void SetUp(){
		faveLabel.text = SaveGameHandler.instance.GetPopularCar().name;
        dropsLabel.text = "Air Drops Collected:\n" + SaveGameHandler.instance.GetScore("BonusDropsCollected");

        // Each label is a fixed caption joined to the score stored under the given key, so every
        // key must match the saving code's spelling exactly.
        CoinWins.text = "1st Place Wins:" + SaveGameHandler.instance.GetScore("CoinWins").ToString();
        CoinBest.text = "Best Star Score:" + SaveGameHandler.instance.GetScore("CoinBest").ToString();

        FalgWins.text = "1st Place Wins:" + SaveGameHandler.instance.GetScore("FlagWins").ToString();
        FlagBest.text = "Best Flag Score:" + SaveGameHandler.instance.GetScore("FlagBest").ToString();

        // Infection mode has three counters and no best score, so it fills three labels instead of
        // two.
        ZombieWins.text = "Wins as Zombie:" + SaveGameHandler.instance.GetScore("InfectionZombieWins").ToString();
        SurvivorWins.text = "Wins as Survivor:" + SaveGameHandler.instance.GetScore("InfectionSurvivorWins").ToString();
        ZombieTags.text = "Players Tagged:" + SaveGameHandler.instance.GetScore("InfectionZombieTags").ToString();

        EndWins.text = "1st Place Wins:" + SaveGameHandler.instance.GetScore("EnduranceWins").ToString();
        EndBest.text = "Best CheckPoints:" + SaveGameHandler.instance.GetScore("EnduranceBest").ToString();

        // The deathmatch counters feed the labels captioned as battle mode wins and highest frags.
        DeathWins.text = "Battle Mode Wins:" + SaveGameHandler.instance.GetScore("DeathmatchWins").ToString();
        DeathBest.text = "Highest Frags:" + SaveGameHandler.instance.GetScore("DeathmatchBest").ToString();

        StuntWins.text = "Stunt Wins:" + SaveGameHandler.instance.GetScore("StuntWins").ToString();
		StuntBest.text = "Best Stunt Score:" + SaveGameHandler.instance.GetScore("SuntBest").ToString();

	}

}

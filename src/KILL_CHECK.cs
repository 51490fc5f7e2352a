/// <summary>
/// Weapon numbers handed to ZombieController.KillZombie: 1 machete, 2 gnome, 3 gun, 4 mower and 5
/// nuke.
/// </summary>
public class KILL_CHECK
{
	public const int KILL_BULLET = 3;
}

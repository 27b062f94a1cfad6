/// <summary>
/// A step of the legacy quest chain (switched off in QuestManager) whose condition the tree does
/// not hold: the plain step of Quest142.
/// </summary>
public class Quest242 : Quest142 {
}

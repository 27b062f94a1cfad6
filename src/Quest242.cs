public class Quest242 : QuestChecker {}

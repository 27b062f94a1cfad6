public class Quest331 : QuestChecker {}

public class Quest225 : QuestChecker {}

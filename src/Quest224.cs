public class Quest224 : QuestChecker {}

public class Quest238 : QuestChecker {}

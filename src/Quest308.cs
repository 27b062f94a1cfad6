public class Quest308 : QuestChecker {}

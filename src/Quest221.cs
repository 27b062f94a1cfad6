public class Quest221 : QuestChecker {}

public class Quest240 : QuestChecker {}

public class Quest345 : QuestChecker {}

public class Quest209 : QuestChecker {}

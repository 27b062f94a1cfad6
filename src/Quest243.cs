public class Quest243 : QuestChecker {}

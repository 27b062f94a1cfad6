public class Quest340 : QuestChecker {}

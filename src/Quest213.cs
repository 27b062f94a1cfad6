public class Quest213 : QuestChecker {}

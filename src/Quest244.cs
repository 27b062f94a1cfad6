public class Quest244 : QuestChecker {}

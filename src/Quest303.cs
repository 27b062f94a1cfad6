public class Quest303 : QuestChecker {}

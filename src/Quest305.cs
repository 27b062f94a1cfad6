public class Quest305 : QuestChecker {}

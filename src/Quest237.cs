public class Quest237 : QuestChecker {}

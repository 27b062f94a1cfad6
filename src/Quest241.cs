public class Quest241 : QuestChecker {}

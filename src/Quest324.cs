public class Quest324 : QuestChecker {}

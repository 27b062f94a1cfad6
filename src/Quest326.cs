public class Quest326 : QuestChecker {}

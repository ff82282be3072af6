namespace App.Editor
{
    public class QstCollection
    {
    }

    public class ExamReader
    {
    }
}

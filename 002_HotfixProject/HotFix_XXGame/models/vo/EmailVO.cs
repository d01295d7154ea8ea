/*
 * Holds one mail record's ids, times, text and attachment string, plus an isChange flag.
 */
namespace HotFix_XXGame.models.vo
{
    public class EmailVO
    {
        public int mail_id;
        public int status;
        public int send_time;
        public int expire_time;
        public string subject;
        public string content;
        public string attach;
        public bool isChange;
    }
}

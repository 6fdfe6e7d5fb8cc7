/*
 * Internal contract that supplies a mail subject and body as strings.
 */
namespace ObreTo.ViewModel
{    
    internal interface IMailSender
    {
        string getSubjectMail();
        string getBodyMail();
    }
}

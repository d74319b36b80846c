/*
 * Registers an email address once. If the address is already stored, checkemail returns false at
 * once. Otherwise it saves the address and tries to send a fixed message over SMTP with SSL. It
 * returns true whether or not that send succeeds, as long as only an SmtpException occurs.
 */
using System.Linq;
using System.Web;
using System.Net.Mail;

namespace WelvoVik.Models
{
    public class EmailModel
    {
        public bool checkemail(string email)
        {
            BriraTorDataBaseEntities1 database = new BriraTorDataBaseEntities1();
            var em = from x in database.Emails
                     select x.Email1;

                foreach (string y in em)
                {
                    // The comparison is exact and case-sensitive, so the same address in different
                    // case counts as new.
                    if (email == y)
                    {

                    return false;
                    }
                    
                }

                Email d = new Email();
                d.Email1 = email;

                database.Emails.Add(d);
                // The address is saved before the mail attempt, so a failed send still leaves it
                // registered.
                database.SaveChanges();

                // Only SmtpException is caught. Other exceptions propagate to the caller after the
                // address has already been saved, such as the FormatException MailMessage throws
                // for an address it cannot parse.
                try{
                MailMessage mailer= new MailMessage("noreply@fooddelivery.example", email);

                mailer.Subject = "SMTP_Client Program Check";
                mailer.Body = "Hi there. This message is generated and send from C# program using SMTPClient class";

                mailer.IsBodyHtml = true;

                SmtpClient smtpMailer = new SmtpClient("smtp.gmail.com");

                smtpMailer.Host = "smtp.gmail.com";

                smtpMailer.Credentials = new System.Net.NetworkCredential("noreply@fooddelivery.example", "SMTP_PASSWORD_PLACEHOLDER");

                smtpMailer.EnableSsl = true;

               
                    smtpMailer.Send(mailer);
                }
                catch(SmtpException)
                {

                }

            



                return true;

        } 
    }
}

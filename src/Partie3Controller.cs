/*
 * Renders a satisfaction-form step and, on a successful post, emails the submitted name, first
 * name, email and first-training answer to a fixed mailbox over authenticated SMTP. The GET action
 * shows the empty form. The POST action checks the required values, sends the message, and shows
 * the view again with a success message. Otherwise it re-renders with the posted model so the
 * entered values remain.
 */
using System.Runtime.Remoting.Messaging;
using System.Web;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Web.Mvc;
using pelsafen.Models;

namespace pelsafen.Controllers
{
    public class Partie3Controller : Controller
    {
        public ActionResult Etape3()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Etape3([Bind(Include = "Id,pret,nom,prenom,email")] Partie3 partie3, string pre)
        {
             // pre is bound outside the Bind list, so a missing answer is reported through ViewBag
             // rather than ModelState.
             if (pre == null)
             {
                ViewBag.validation_pret = "Ce champ est obligatoire!";
             }

             if ((partie3.nom != null) && (pre != null) && (partie3.prenom != null) && (partie3.nom != null))
             {

                 MailMessage correo = new MailMessage("qualite@nordval-formation.example", "qualite@nordval-formation.example");

                 correo.Subject = "formulaire de satisfaction";

                 // The organisme, interlocuteur, dossier and délai labels are sent with no value
                 // after them.
                 correo.Body = " nom: " + partie3.nom + "\n prenom: " + partie3.prenom + "\n email: " + partie3.email + "\n Nom de l'organisme financeur: \n Son interlocuteur: \n Est-ce sa première action de formation avec Nordval Formation? " + pre + "\n Numéro de dossierde formation concerné: \n évaluation de delais de formation:\n ";

                 correo.IsBodyHtml = false;

                 SmtpClient smtp = new SmtpClient();

                 smtp.Host = "ssl0.ovh.net";

                 smtp.Port = 587;

                 smtp.EnableSsl = true;

                 // The password is read from the SMTP_PASSWORD environment variable and is null
                 // when that variable is unset.
                 NetworkCredential credenciales = new NetworkCredential("qualite@nordval-formation.example", System.Environment.GetEnvironmentVariable("SMTP_PASSWORD"));

                 smtp.UseDefaultCredentials = false;
                 smtp.Credentials = credenciales;
                 // Lanzamos el correo
                 smtp.Send(correo);

                 ViewBag.successmsg = "Vos réponses ont été bien enregistées!";

                 // No model is passed here, so the form is displayed empty after sending.
                 return View();
             }
             else { return View(partie3); }

        }

        private pelsafenContext db = new pelsafenContext();
    }
}

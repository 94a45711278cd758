# Stand-in for the mail server ssl0.ovh.net:587: STARTTLS, any login, logs each mail's text.
import ssl, sys, threading
from email import message_from_bytes
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult


class Handler:
    async def handle_DATA(self, server, session, envelope):
        print(message_from_bytes(envelope.content).get_payload(decode=True).decode())
        return "250 OK"


tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.set_ciphers("DEFAULT:@SECLEVEL=0")
tls.load_cert_chain(*sys.argv[1:])
Controller(Handler(), "127.0.0.1", 587, tls_context=tls, authenticator=lambda *login: print(login[4].password) or AuthResult(success=True)).start()
threading.Event().wait()

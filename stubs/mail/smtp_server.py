#!/usr/bin/python3
"""Stand-in for the mail server: SMTP on localhost:587 with STARTTLS and sign-in, which it accepts.
Each message it receives is kept in the folder named on the command line, as one text file:
its To, Cc and Subject lines, a blank line, and the decoded body. Usage: smtp_server.py FOLDER CERT KEY"""
import email, email.policy, os, ssl, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import SMTP, AuthResult

folder, cert, key = sys.argv[1:4]


class Keep:
    async def handle_DATA(self, server, session, envelope):
        msg = email.message_from_bytes(envelope.content, policy=email.policy.default)
        text = "To: %s\nCc: %s\nSubject: %s\n\n%s" % (msg["To"], msg["Cc"] or "", msg["Subject"],
                                                     msg.get_body(("html", "plain")).get_content())
        with open(os.path.join(folder, "%d.txt" % time.time_ns()), "w", encoding="utf-8") as f:
            f.write(text)
        return "250 OK"


os.makedirs(folder, exist_ok=True)
SMTP.line_length_limit = 1 << 20  # Mono sends an HTML body as one long line
context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.set_ciphers("DEFAULT@SECLEVEL=0")  # Mono signs with algorithms that OpenSSL's default level refuses
context.load_cert_chain(cert, key)
Controller(Keep(), hostname="127.0.0.1", port=587, tls_context=context, require_starttls=True,
           authenticator=lambda *args: AuthResult(success=True)).start()
while True:
    time.sleep(3600)

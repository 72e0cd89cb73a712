#!/usr/bin/python3
"""Stand-in for the mail server the program sends through (SMTP on port 587 with STARTTLS and AUTH),
which this machine cannot reach: Debian's aiosmtpd, accepting any login, storing each message as
a .eml file in the given folder. Its self-signed certificate is made once and added to Mono's
trusted certificates of this user.

    smtp.py PORT MAIL_FOLDER
"""
import os
import ssl
import subprocess
import sys
import threading
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

PORT, MAIL = int(sys.argv[1]), sys.argv[2]
CERTS = os.path.expanduser("~/.cache/myrouter-stubs")
CERT, KEY = os.path.join(CERTS, "smtp-cert.pem"), os.path.join(CERTS, "smtp-key.pem")


class Store:
    async def handle_DATA(self, server, session, envelope):
        name = os.path.join(MAIL, "%.6f.eml" % time.time())
        with open(name + ".part", "wb") as message:
            message.write(envelope.original_content)
        os.rename(name + ".part", name)
        return "250 Message accepted"


if not os.path.exists(CERT):
    os.makedirs(CERTS, exist_ok=True)
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                    "-subj", "/CN=localhost", "-addext", "subjectAltName=DNS:localhost",
                    "-keyout", KEY, "-out", CERT], check=True, capture_output=True)
    subprocess.run(["cert-sync", "--quiet", "--user", CERT], check=True)

context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.minimum_version = ssl.TLSVersion.MINIMUM_SUPPORTED
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(CERT, KEY)
os.makedirs(MAIL, exist_ok=True)
controller = Controller(Store(), hostname="127.0.0.1", port=PORT, tls_context=context,
                        require_starttls=True, auth_require_tls=True,
                        authenticator=lambda *login: AuthResult(success=True))
controller.start()
threading.Event().wait()

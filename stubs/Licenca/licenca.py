#!/usr/bin/env python3
# Dublê do servidor de licenças que 002 Auth.ValidarLicenca consulta (GET http://licencas.example:6000/validate?idCliente=...).
# Recusa sempre: responde {"dataLicenca": ontem (calculado a cada pedido), "clienteNome": o idCliente pedido}, uma licença
# vencida. Escuta em 127.0.0.1:6000; scripts/instalar.sh aponta licencas.example para 127.0.0.1 e scripts/iniciar.sh o inicia.
import datetime
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit


class Licenca(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        cliente = parse_qs(url.query).get("idCliente", [""])[0]
        if url.path != "/validate":
            self.send_error(404)
            return
        if not cliente:
            self.send_error(400, "idCliente ausente")
            return
        vencida = datetime.date.today() - datetime.timedelta(days=1)
        corpo = json.dumps({"dataLicenca": vencida.isoformat() + "T00:00:00", "clienteNome": cliente}).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", 6000), Licenca).serve_forever()

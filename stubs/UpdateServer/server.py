# Stand-in for the maker's update server www.product-updates.example: serves a folder (default: this
# one, with staticfiles/ZENSAVIO_ver.txt) over HTTPS on 127.0.0.1:443. Started by ./update-server.
import http.server, os, ssl, sys

folder = sys.argv[3] if len(sys.argv) > 3 else os.path.dirname(os.path.abspath(__file__))
handler = lambda *a: http.server.SimpleHTTPRequestHandler(*a, directory=folder)
server = http.server.ThreadingHTTPServer(("127.0.0.1", 443), handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(sys.argv[1], sys.argv[2])
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()

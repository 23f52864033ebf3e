#!/usr/bin/env python3
"""Stand-in for the Claude Messages API, a server this machine can't reach.

Serves POST /v1/messages on 127.0.0.1 at the port given as the only argument. A missing or empty
x-api-key gets 401 in the API's error shape. Otherwise the reply, in the API's message shape, is
composed from the request: it quotes the last question and counts the user's turns so far.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


def error(kind, message):
    return {"type": "error", "error": {"type": kind, "message": message}}


class MessagesHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("content-length") or 0))
        if self.path != "/v1/messages":
            return self.send_json(404, error("not_found_error", f"{self.path} not found"))
        if not self.headers.get("x-api-key"):
            return self.send_json(401, error("authentication_error", "invalid x-api-key"))
        try:
            request = json.loads(body)
            messages = request["messages"]
            question = messages[-1]["content"]
        except (ValueError, KeyError, IndexError, TypeError):
            return self.send_json(400, error("invalid_request_error", "messages: a list of turns is required"))
        turns = sum(1 for message in messages if message.get("role") == "user")
        text = f'You asked: "{question}". That is question {turns} of this conversation.'
        self.send_json(200, {
            "id": f"msg_stub_{turns}",
            "type": "message",
            "role": "assistant",
            "model": request.get("model", ""),
            "content": [{"type": "text", "text": text}],
            "stop_reason": "end_turn",
            "usage": {"input_tokens": len(body.split()), "output_tokens": len(text.split())},
        })

    def send_json(self, status, payload):
        data = json.dumps(payload).encode()
        self.send_response(status)
        self.send_header("content-type", "application/json")
        self.send_header("content-length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), MessagesHandler).serve_forever()

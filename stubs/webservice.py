#!/usr/bin/env python3
"""Stand-in for the catalogue web service (ECommerceService, /onca/xml), the store list and the
catalogue's images, for running and testing the program on a machine that cannot reach them.

The program's requests arrive here through the proxy setting in App.config, with the full original
URL as the request path. Every answer is computed from catalogue.json beside this file: ItemSearch,
ItemLookup, BrowseNodeLookup and the cart operations (carts live in memory while this runs).
Usage: webservice.py [port]   (default 8642)
"""
import json
import math
import os
import random
import string
import struct
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit, urlencode

HERE = os.path.dirname(os.path.abspath(__file__))
with open(os.path.join(HERE, "catalogue.json"), encoding="utf-8") as f:
    CATALOGUE = json.load(f)
NODES = {n["id"]: n for n in CATALOGUE["nodes"]}
ITEMS = {i["asin"]: i for i in CATALOGUE["items"]}
PAGE_SIZE = 10
CARTS = {}
LOCK = threading.Lock()


def sub(parent, tag, text=None):
    e = ET.SubElement(parent, tag)
    if text is not None:
        e.text = str(text)
    return e


def money(parent, tag, cents):
    e = sub(parent, tag)
    sub(e, "Amount", cents)
    sub(e, "CurrencyCode", "USD")
    sub(e, "FormattedPrice", "$%d.%02d" % (cents // 100, cents % 100))
    return e


def offer_prices(item):
    """One price an offer: the first is the item's price, later offers a dollar more each."""
    if item["price"] is None:
        return []
    return [item["price"] + k * 100 for k in range(item["offers"])]


def offer_listing_id(asin, k):
    return "OL%s%d" % (asin, k)


def error(parent, code, message):
    errors = sub(parent, "Errors")
    e = sub(errors, "Error")
    sub(e, "Code", code)
    sub(e, "Message", message)


def operation_request(root, args):
    req = sub(root, "OperationRequest")
    arguments = sub(req, "Arguments")
    for name, value in args.items():
        ET.SubElement(arguments, "Argument", Name=name, Value=value)


def item_element(parent, item):
    asin = item["asin"]
    e = sub(parent, "Item")
    sub(e, "ASIN", asin)
    sub(e, "DetailPageURL", "http://www.amazon.com/dp/" + asin)
    small = sub(e, "SmallImage")
    sub(small, "URL", "http://images.amazon.com/images/P/%s.THUMBZZZ.jpg" % asin)
    sub(small, "Height", 60)
    sub(small, "Width", 40)
    large = sub(e, "LargeImage")
    sub(large, "URL", "http://images.amazon.com/images/P/%s.LZZZZZZZ.jpg" % asin)
    sub(large, "Height", 300)
    sub(large, "Width", 200)
    attrs = sub(e, "ItemAttributes")
    if item["creator"]:
        sub(attrs, item["creator"][0], item["creator"][1])
    for name, value in item["attrs"].items():
        sub(attrs, name, value)
    sub(attrs, "ProductGroup", item["group"])
    sub(attrs, "Title", item["title"])
    if "variations" in item:
        summary = sub(e, "VariationSummary")
        money(summary, "LowestPrice", item["price"])
        money(summary, "HighestPrice", item["high"])
    else:
        if item["offers"] == 0 and item["price"] is not None:
            money(attrs, "ListPrice", item["price"])
        offers = sub(e, "Offers")
        sub(offers, "TotalOffers", item["offers"])
        sub(offers, "TotalOfferPages", 1 if item["offers"] else 0)
        for k, cents in enumerate(offer_prices(item)):
            offer = sub(offers, "Offer")
            merchant = sub(offer, "Merchant")
            sub(merchant, "MerchantId", "M%d" % k)
            sub(sub(offer, "OfferAttributes"), "Condition", "New")
            listing = sub(offer, "OfferListing")
            sub(listing, "OfferListingId", offer_listing_id(asin, k))
            money(listing, "Price", cents)
            sub(listing, "Availability", "Usually ships in 24 hours")
    reviews = sub(e, "CustomerReviews")
    sub(reviews, "AverageRating", item["rating"])
    editorial = sub(sub(e, "EditorialReviews"), "EditorialReview")
    sub(editorial, "Source", "Product Description")
    sub(editorial, "Content", item["review"])
    if item["similar"]:
        similar = sub(e, "SimilarProducts")
        for other in item["similar"]:
            p = sub(similar, "SimilarProduct")
            sub(p, "ASIN", other)
            sub(p, "Title", ITEMS[other]["title"])
    if "variations" in item:
        variations = sub(e, "Variations")
        sub(variations, "TotalVariations", len(item["variations"]))
        for vasin, colour in item["variations"]:
            v = sub(variations, "Item")
            sub(v, "ASIN", vasin)
            va = sub(v, "ItemAttributes")
            sub(va, "Color", colour)
            sub(va, "Title", "%s (%s)" % (item["title"], colour))
    return e


def below(node_id):
    """The node and every node under it."""
    ids = {node_id}
    for child in NODES.get(node_id, {"children": []})["children"]:
        ids |= below(child)
    return ids


def item_search(q, root):
    items_el = sub(root, "Items")
    request = sub(items_el, "Request")
    sub(request, "IsValid", "True")
    index = q.get("SearchIndex", "Blended")
    found = [i for i in CATALOGUE["items"] if index == "Blended" or i["index"] == index]
    if "BrowseNode" in q:
        nodes = below(int(q["BrowseNode"]))
        found = [i for i in found if nodes & set(i["nodes"])]
    elif "Keywords" in q and q["Keywords"].strip():
        words = q["Keywords"].lower().split()
        found = [i for i in found
                 if all(w in (i["title"] + " " + (i["creator"][1] if i["creator"] else "")).lower() for w in words)]
    else:
        error(request, "AWS.MinimumParameterRequirement", "Your request should have at least 1 of the following parameters: Keywords, BrowseNode.")
        found = []
    if "MinimumPrice" in q:
        found = [i for i in found if i["price"] is not None and i["price"] >= int(q["MinimumPrice"])]
    sort = q.get("Sort", "salesrank")
    if sort == "price":
        found.sort(key=lambda i: (i["price"] is None, i["price"] or 0))
    elif sort in ("titlerank", "songtitlerank"):
        found.sort(key=lambda i: i["title"].lower())
    else:
        found.sort(key=lambda i: i["rank"])
    page = int(q.get("ItemPage", "1"))
    if not found and not request.find("Errors"):
        error(request, "AWS.ECommerceService.NoExactMatches", "We did not find any matches for your request.")
    sub(items_el, "TotalResults", len(found))
    sub(items_el, "TotalPages", math.ceil(len(found) / PAGE_SIZE))
    for item in found[(page - 1) * PAGE_SIZE:page * PAGE_SIZE]:
        item_element(items_el, item)


def item_lookup(q, root):
    items_el = sub(root, "Items")
    request = sub(items_el, "Request")
    sub(request, "IsValid", "True")
    asin = q.get("ItemId", "")
    if asin in ITEMS:
        item_element(items_el, ITEMS[asin])
    else:
        error(request, "AWS.InvalidParameterValue", "%s is not a valid value for ItemId." % asin)


def browse_node_lookup(q, root):
    nodes_el = sub(root, "BrowseNodes")
    request = sub(nodes_el, "Request")
    sub(request, "IsValid", "True")
    node_id = q.get("BrowseNodeId", "")
    sub(sub(request, "BrowseNodeLookupRequest"), "BrowseNodeId", node_id)
    node = NODES.get(int(node_id)) if node_id.isdigit() else None
    if node is None:
        error(request, "AWS.InvalidParameterValue", "%s is not a valid value for BrowseNodeId." % node_id)
        return
    e = sub(nodes_el, "BrowseNode")
    sub(e, "BrowseNodeId", node["id"])
    sub(e, "Name", node["name"])
    if node["children"]:
        children = sub(e, "Children")
        for child in node["children"]:
            c = sub(children, "BrowseNode")
            sub(c, "BrowseNodeId", child)
            sub(c, "Name", NODES[child]["name"])


def cart_entry(q, n):
    """The item named by Item.n.ASIN or Item.n.OfferListingId, as (asin, unit price in cents)."""
    listing = q.get("Item.%d.OfferListingId" % n)
    if listing is not None:
        for item in CATALOGUE["items"]:
            for k, cents in enumerate(offer_prices(item)):
                if offer_listing_id(item["asin"], k) == listing:
                    return item["asin"], cents
        return None
    item = ITEMS.get(q.get("Item.%d.ASIN" % n, ""))
    if item is None or item["price"] is None:
        return None
    return item["asin"], item["price"]


def add_items(cart, q, request):
    entry = cart_entry(q, 1)
    if entry is None:
        error(request, "AWS.ECommerceService.ItemNotEligibleForCart", "The item you specified is not eligible to be added to the cart.")
        return False
    quantity = int(q.get("Item.1.Quantity", "1"))
    for line in cart["items"]:
        if (line["asin"], line["price"]) == entry:
            line["quantity"] += quantity
            return True
    cart["next"] += 1
    cart["items"].append({"id": "CI%d" % cart["next"], "asin": entry[0], "price": entry[1], "quantity": quantity})
    return True


def modify_items(cart, q):
    lines = {line["id"]: line for line in cart["items"]}
    for key, value in q.items():
        if key.startswith("Item.") and key.endswith(".CartItemId") and value in lines:
            n = key[len("Item."):-len(".CartItemId")]
            lines[value]["quantity"] = int(q.get("Item.%s.Quantity" % n, lines[value]["quantity"]))
    cart["items"] = [line for line in cart["items"] if line["quantity"] > 0]


def cart_operation(operation, q, root, host):
    cart_el = sub(root, "Cart")
    request = sub(cart_el, "Request")
    if operation == "CartCreate":
        cart_id = "%03d-%07d-%07d" % (random.randint(0, 999), random.randint(0, 9999999), random.randint(0, 9999999))
        hmac = "".join(random.choice(string.ascii_letters + string.digits) for _ in range(12)) + "+" + "".join(random.choice(string.ascii_letters) for _ in range(14)) + "="
        cart = {"id": cart_id, "hmac": hmac, "items": [], "next": 0}
        if not add_items(cart, q, request):
            sub(request, "IsValid", "False")
            return
        CARTS[cart_id] = cart
    else:
        cart = CARTS.get(q.get("CartId", ""))
        if cart is None or cart["hmac"] != q.get("HMAC"):
            sub(request, "IsValid", "False")
            error(request, "AWS.ECommerceService.CartInfoMismatch", "Your request contains an invalid AssociateTag, CartId and HMAC combination.")
            return
        if operation == "CartAdd" and not add_items(cart, q, request):
            sub(request, "IsValid", "False")
            return
        if operation == "CartModify":
            modify_items(cart, q)
        if operation == "CartClear":
            cart["items"] = []
    sub(request, "IsValid", "True")
    sub(cart_el, "CartId", cart["id"])
    sub(cart_el, "HMAC", cart["hmac"])
    sub(cart_el, "URLEncodedHMAC", cart["hmac"].replace("+", "%2B").replace("=", "%3D"))
    query = urlencode({"cart-id": cart["id"], "associate-id": q.get("AssociateTag", ""), "hmac": cart["hmac"]})
    sub(cart_el, "PurchaseURL", "http://%s/gp/cart/aws-merge.html?%s" % (host.replace("webservices.", "www.", 1), query))
    if cart["items"]:
        money(cart_el, "SubTotal", sum(line["price"] * line["quantity"] for line in cart["items"]))
        lines = sub(cart_el, "CartItems")
        for line in cart["items"]:
            c = sub(lines, "CartItem")
            sub(c, "CartItemId", line["id"])
            sub(c, "ASIN", line["asin"])
            sub(c, "Quantity", line["quantity"])
            sub(c, "Title", ITEMS[line["asin"]]["title"])
            money(c, "Price", line["price"])


OPERATIONS = {"ItemSearch": item_search, "ItemLookup": item_lookup, "BrowseNodeLookup": browse_node_lookup}
CART_OPERATIONS = ("CartCreate", "CartAdd", "CartModify", "CartClear", "CartGet")


def service_reply(url):
    q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
    operation = q.get("Operation", "")
    root = ET.Element(operation + "Response")
    operation_request(root, {k: q[k] for k in ("Operation", "AssociateTag", "ItemId", "BrowseNodeId") if k in q})
    with LOCK:
        if operation in OPERATIONS:
            OPERATIONS[operation](q, root)
        elif operation in CART_OPERATIONS:
            cart_operation(operation, q, root, url.hostname or "")
        else:
            error(sub(root, "Items"), "AWS.InvalidOperationParameter", "The Operation parameter is invalid.")
    return '<?xml version="1.0" encoding="UTF-8"?>' + ET.tostring(root, encoding="unicode")


def store_list():
    root = ET.Element("stores")
    for store in CATALOGUE["stores"]:
        ET.SubElement(root, "store", name=store["name"], url=store["url"])
    return '<?xml version="1.0" encoding="utf-8"?>' + ET.tostring(root, encoding="unicode")


def blank_image(width, height):
    """A white 24-bit BMP of the given size."""
    row = (width * 3 + 3) & ~3
    pixels = (b"\xff" * (width * 3)).ljust(row, b"\0") * height
    header = struct.pack("<2sIHHI", b"BM", 54 + len(pixels), 0, 0, 54)
    info = struct.pack("<IiiHHIIiiII", 40, width, height, 1, 24, 0, len(pixels), 2835, 2835, 0, 0)
    return header + info + pixels


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path.endswith("/onca/xml"):
            body, kind = service_reply(url).encode("utf-8"), "text/xml; charset=UTF-8"
        elif url.path.endswith("AffiliateStoreList.xml"):
            body, kind = store_list().encode("utf-8"), "text/xml; charset=utf-8"
        elif url.path.endswith(".jpg"):
            large = "LZZZ" in url.path
            body, kind = blank_image(200 if large else 40, 300 if large else 60), "image/bmp"
        else:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, fmt, *args):
        sys.stderr.write("webservice: %s\n" % (fmt % args))


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8642
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()

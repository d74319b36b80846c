#!/usr/bin/env bash
# WelvoVik's jobs driven over HTTP as a customer or the admin would, on the site and fresh database that `./run.sh test` starts.
site=http://127.0.0.1:8080 pass=0 fail=0 jar=$(mktemp)
curl() { command curl -b "$jar" -c "$jar" "$@"; } # one customer's (later the admin's) session; `command curl` is a visitor's
db() { PGPASSWORD=welvovik psql -qtA -h 127.0.0.1 -U welvovik -c "$1" welvovik; }
check() { # NAME ACTUAL EXPECTED
  if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: got '$2', expected '$3'"; fi
}
get() { curl -s "$site$1"; }
redirect() { curl -s -o /dev/null -w '%{redirect_url}' "$@"; }
page() { # PATH: its status, and whether the layout framed it
  local out; out=$(curl -s -w '\n%{http_code}' "$site$1")
  echo "$(tail -1 <<<"$out") $(grep -c 'href="/Home/Track"' <<<"$out")"
}
place() { # JAR: in that session, a new cart with one Knafeh, ordered; prints the order's number
  command curl -s -b "$1" -c "$1" -L -d area=Abdoun $site/Home/Ordering >/dev/null
  command curl -s -b "$1" -c "$1" "$site/Order/feel?name1=Knafeh&description1=Pastry&price1=3" >/dev/null
  command curl -s -b "$1" -c "$1" "$site/Order/PlaceOrder?name=Sami&phone=0792&address=Street+3&area=Abdoun&subtotal=3&dfee=2&tax=0&totalamount=5"
}
for p in /Home/About /Home/Jobs /Home/Contact /Home/Index /Home/Track; do check "page $p" "$(page $p)" "200 1"; done

curl -s -o /dev/null -d name=1234 $site/Admin/admin
check "the chart before anything sells" "$(get /Admin/Chart | grep -o '[A-Za-z]*: [0-9]*&deg;' | tr '\n' ' ')" \
  "Meals: 0&deg; Drinks: 0&deg; Desserts: 0&deg; "
check "areas from the database" "$(get /Home/cities)" '["Abdoun","Sweifieh","University Street"]'

# a customer: area, menu, cart, order, tracking
check "a served area" "$(curl -s -d name=Abdoun $site/Home/cities1)" true
check "an area not served" "$(curl -s -d name=Paris $site/Home/cities1)" false
menu=$(curl -sL -d area=Sweifieh $site/Home/Ordering)
check "the area's menu" "$(grep -c -e 'href="/Home/Track"' -e 'fee: 3 JD. Delivery time: 40 minutes.' -e 'data-name="Knafeh"' <<<"$menu")" 3
check "a menu without an area leads Home" "$(redirect $site/Order/OrderMain)" "$site/"
check "Index1 leads Home" "$(redirect $site/Home/Index1)" "$site/"
get "/Order/feel?name1=Mansaf&description1=Lamb&price1=8" >/dev/null
check "the cart" "$(get "/Order/feel?name1=Knafeh&description1=Pastry&price1=3")" \
  '[{"Name":"Mansaf","Price":"8","Desc":"Lamb"},{"Name":"Knafeh","Price":"3","Desc":"Pastry"}]'
check "another customer's cart" "$(command curl -s "$site/Order/feel?name1=Baklava&description1=Sweet&price1=4")" \
  '[{"Name":"Baklava","Price":"4","Desc":"Sweet"}]'
order=$(get "/Order/PlaceOrder?name=Ali&phone=0790&address=Street+1&area=Sweifieh&subtotal=11&dfee=3&tax=1&totalamount=15")
check "the placed order" "$(db "SELECT \"Name\", \"Status\", \"AreaName\" FROM \"Orders\" WHERE \"Id\" = $order")" "Ali|incomplete|Sweifieh"
check "its items" "$(db "SELECT string_agg(p.\"Name\", ',' ORDER BY o.\"Id\") FROM \"OrderProducts\" o
  JOIN \"Products\" p ON p.\"Id\" = o.\"ProductId\" WHERE o.\"OrderId\" = $order")" "Mansaf,Knafeh"
check "its bill" "$(db "SELECT \"Subtotal\", \"Tax\", \"TotalAmount\" FROM \"Bills\" WHERE \"OrderId\" = $order")" "14|1|15"
check "tracking it" "$(get "/Home/checkOrder?orderid=$order")" '"incomplete"'
check "tracking a word" "$(get "/Home/checkOrder?orderid=abc")" '"false"'
check "tracking an unknown order" "$(get "/Home/checkOrder?orderid=999")" '"false"'

# the newsletter
check "subscribing" "$(get "/Home/EmailsCheck?name=ali@example.com")" true
check "subscribing again" "$(get "/Home/EmailsCheck?name=ali@example.com")" false

# the admin: a second order, then the orders, their status, the chart, removal and products
curl -sL -d area=Abdoun $site/Home/Ordering >/dev/null
get "/Order/feel?name1=Lemon+Mint&description1=Lemonade&price1=2" >/dev/null
get "/Order/feel?name1=Shawarma&description1=Wrap&price1=3" >/dev/null
other=$(get "/Order/PlaceOrder?name=Huda&phone=0791&address=Street+2&area=Abdoun&subtotal=5&dfee=2&tax=1&totalamount=8")
for p in /Admin/admin /Admin/Products /Admin/Chart; do check "page $p" "$(page "$p")" "200 1"; done
check "page /Shared/_Product" "$(get /Shared/_Product)" "<p>Jordan</p>"
check "the orders" "$(get /Admin/admin | grep -c -e "<td>$order</td><td>Ali</td>" -e "<td>$other</td><td>Huda</td>")" 2
check "a wrong password leads Home" "$(command curl -s -o /dev/null -w '%{redirect_url}' -d name=123 $site/Admin/admin)" "$site/"
for p in admin Products Chart; do
  check "$p without signing in leads Home" "$(command curl -s -o /dev/null -w '%{redirect_url}' "$site/Admin/$p?name=1234")" "$site/"
done
for a in chstatus/$order chstatus/$order RemoveCompleted "AddProduct -d Name=Mandi" "DelProduct -d Name=Mansaf"; do
  command curl -s -o /dev/null -X POST $site/Admin/$a
done
check "a visitor changes no order or product" "$(db "SELECT string_agg(\"Status\", ',' ORDER BY \"Id\") FROM \"Orders\";
  SELECT string_agg(\"Name\", ',') FROM \"Products\" WHERE \"Name\" IN ('Mandi', 'Mansaf')")" $'incomplete,incomplete\nMansaf'
check "the chart follows the ordered items" "$(get /Admin/Chart | grep -o '[A-Za-z]*: [0-9]*&deg;' | tr '\n' ' ')" \
  "Meals: 180&deg; Drinks: 90&deg; Desserts: 90&deg; "
for s in delivered complete complete; do
  get "/Admin/chstatus/$order" >/dev/null
  check "the order steps to $s" "$(get "/Home/checkOrder?orderid=$order")" "\"$s\""
done
check "removing completed orders comes back to the orders" \
  "$(redirect -X POST $site/Admin/RemoveCompleted)" "$site/Admin/admin"
check "only the completed order is gone, with its items and bill" "$(db "SELECT (SELECT string_agg(\"Id\"::text, ',') FROM \"Orders\"),
  (SELECT string_agg(DISTINCT \"OrderId\"::text, ',') FROM \"OrderProducts\"), (SELECT string_agg(\"OrderId\"::text, ',') FROM \"Bills\")")" \
  "$other|$other|$other"
db 'VACUUM "Orders", "OrderProducts", "Bills"' # the removed rows' room is used again
for n in 1 2; do new[n]=$(place "$jar"); done
check "orders placed after a removal get their own items and bill" "$(db "SELECT string_agg(o.\"Id\" || ':' ||
  (SELECT count(*) FROM \"OrderProducts\" WHERE \"OrderId\" = o.\"Id\") || (SELECT count(*) FROM \"Bills\" WHERE \"OrderId\" = o.\"Id\"),
  ' ' ORDER BY o.\"Id\") FROM \"Orders\" o")" "$other:21 ${new[1]}:11 ${new[2]}:11"
check "adding a product comes back to the products" "$(redirect \
  -d 'Name=Mandi&Description=Rice+and+lamb&Price=7' $site/Admin/AddProduct)" "$site/Admin/Products"
meals() { curl -sL -d area=Abdoun $site/Home/Ordering | sed -n '/<h3>Meals/,/<h3>Drinks/p' | grep -c 'data-name="Mandi"'; }
check "the added product is on the menu as a meal" "$(meals)" 1
check "deleting a product comes back to the products" \
  "$(redirect -d Name=Mandi $site/Admin/DelProduct)" "$site/Admin/Products"
check "the deleted product is off the menu" "$(meals)" 0
for n in 1 2 3 4; do place "$(mktemp)" >/dev/null & done; wait
check "customers ordering at once each get a bill" "$(db "SELECT count(*) FROM \"Orders\" o JOIN \"Bills\" b ON b.\"OrderId\" = o.\"Id\"
  WHERE o.\"Name\" = 'Sami'")" 6

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]

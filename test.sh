#!/bin/bash
SMTP_PASSWORD=secret ./start.sh || exit 1
trap 'kill $(cat pids)' EXIT
url=http://127.0.0.1:8080/Partie3/Etape3 passed=0 failed=0
check() { if "${@:2}" <<<"$page"; then ((passed++)); else ((failed++)); echo "FAIL: $1"; fi; }
post() { page=$(curl -s -b jar -w %{http_code} $url -d "$1"); }
for i in {1..60}; do page=$(curl -sf -c jar $url) && break || sleep 2; done
token=__RequestVerificationToken=$(grep -Po 'Token" type="hidden" value="\K[^"]+' <<<"$page")
check "form" grep -qz 'Token.*"pre".*"nom".*"prenom".*"email"'
post "$token&nom=Dupont&prenom=Marie"
check "pre required, nom kept" grep -qz 'Ce champ est obligatoire!.*"Dupont"'
post "$token&pre=Oui&prenom=Marie"
post "nom=Dupont&prenom=Marie&pre=Oui"
check "refused without token" grep -q 500$
post "$token&nom=Dupont&prenom=Marie&email=m@dupont.fr&pre=Non"
check "success, fields empty" grep -qz 'enregist.*"nom">'
check "one mail, with the answers and password" [ "$(grep -xc "b'secret'\| nom: Dupont\| prenom: Marie\| email: m@dupont.fr\|.*Formation? Non" smtp.log)" = 5 ]
echo "$passed passed, $failed failed"
[ $failed = 0 ]

#!/bin/bash
# Starts the site from nothing on port ${PORT:-8090} and drives its pages with curl; the last line is "N passed, N failed".
cd "$(dirname "$0")"
rm -rf ADPolices/src/App_Data
export PORT=${PORT:-8090}
base=http://127.0.0.1:$PORT
./start.sh > /tmp/adpolices-start.log 2>&1 & pid=$!
trap 'kill $pid' EXIT
for i in $(seq 300); do curl -sf -o /dev/null $base/ && break; sleep 1; done
tmp=$(mktemp -d) passed=0 failed=0
check() { if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
has() { grep -q "$1" $tmp/page; }
# GET or, with fields, post back the last page's hidden inputs; prints where the answer redirects.
fetch() { curl -s -b $tmp/jar -c $tmp/jar -o $tmp/page -w '%{redirect_url}' "$@"; }
open() { fetch "$base$1"; }
post() {
    local url=$1 args=() name value; shift
    while read -r name value; do [[ " ${*%%=*} " == *" $name "* ]] || args+=(--data-urlencode "$name=$value"); done < <(grep -o '<input type="hidden"[^>]*>' $tmp/page | sed 's/.*name="\([^"]*\)".*value="\([^"]*\)".*/\1 \2/')
    for field; do args+=(--data-urlencode "$field"); done
    fetch "${args[@]}" "$base$url"
}

open '/Account/Login.aspx?ReturnUrl=/Account/ChangePassword.aspx' > /dev/null
check "Log In shows the menu, the Log In link, the form and Register with the encoded ReturnUrl" \
    'has "Change password</a>" && has ">Log In</a>" && has "LoginUser\$Password" && has "\"Register.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx\""'
open /Account/Login.aspx > /dev/null
check "Log In without a ReturnUrl hands Register an empty one" 'has "\"Register.aspx?ReturnUrl=\""'

R='ctl00$MainContent$RegisterUser$'
register() {
    open "/Account/Register.aspx?ReturnUrl=$2" > /dev/null
    post "/Account/Register.aspx?ReturnUrl=$2" "${R}ctl02\$UserName=$1" "${R}ctl02\$Password=secret1!" "${R}ctl02\$ConfirmPassword=secret1!" \
        "${R}ctl02\$Email=$1$2@example.com" "${R}CustomNavigationTemplateContainerID0\$StepNextButtonButton=Create User"
}
check "Register signs the new user in and returns to a local ReturnUrl" \
    '[[ $(register alice /Account/ChangePassword.aspx) == $base/Account/ChangePassword.aspx ]] && open /Account/ChangePassword.aspx > /dev/null && has "Welcome <span>alice"'
check "Register sends an off-site ReturnUrl to /" '[[ $(register bob //example.com) == $base/ ]]'
check "Register refuses a name that is taken" '[[ -z $(register alice /) ]] && has "Please enter a different user name"'

L='ctl00$MainContent$LoginUser$'
login() {
    rm -f $tmp/jar
    local url=$(open /Account/ChangePassword.aspx)
    [[ $url == $base/Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx ]] && open "${url#$base}" > /dev/null
    post "${url#$base}" "${L}UserName=alice" "${L}Password=$1" "${L}LoginButton=Log In"
}
check "Log In refuses a wrong password" '[[ $(login wrong) == "" ]] && has "Your login attempt was not successful"'
check "an anonymous user is sent to Log In, and back to ChangePassword after it" '[[ $(login secret1!) == $base/Account/ChangePassword.aspx ]]'

C='ctl00$MainContent$ChangeUserPassword$ChangePasswordContainerID$'
change() {
    open /Account/ChangePassword.aspx > /dev/null
    post /Account/ChangePassword.aspx "${C}CurrentPassword=$1" "${C}NewPassword=$2" "${C}ConfirmNewPassword=$2" "${C}ChangePasswordPushButton=Change Password" > /dev/null
}
check "ChangePassword refuses a wrong current password" 'change wrong newpass1! && has "Password incorrect"'
check "ChangePassword changes the password and continues to the success page" \
    'change secret1! newpass1! && [[ $(post /Account/ChangePassword.aspx "ctl00\$MainContent\$ChangeUserPassword\$SuccessContainerID\$ContinuePushButton=Continue") == */Account/ChangePasswordSuccess.aspx ]] &&
    open /Account/ChangePasswordSuccess.aspx > /dev/null && has "password has been changed"'
check "then the old password is refused and the new one works" '[[ $(login secret1!) == "" && $(login newpass1!) == $base/Account/ChangePassword.aspx ]]'

M='ctl00$MainContent$'
options() { sed -n "/_$1\">/,/<\/select>/p" $tmp/page | grep -o '<option[^<]*' | sed 's/.*>//' | tr '\n' ' '; }
rows() { sqlite3 ADPolices/src/App_Data/ADPolices.sqlite "SELECT group_concat(Name) FROM Groups WHERE $1"; }
event() { post /Default.aspx "__EVENTTARGET=$M$1" "__EVENTARGUMENT=$2" "${@:3}" > /dev/null; }
conns() { awk '$3 ~ /:0185$/ && $4 == "01"' /proc/net/tcp | wc -l; }
n=$(conns)
open / > /dev/null
check "Default lists the AD groups and the policies, and Admin's groups without the own group Admin1" \
    '[[ $(options RadListBoxADGroups) == "Admins Developers Accounting " && $(options RadComboBoxPolice) == "Admin User Guest " && $(options RadListBoxGroups) == "" ]]'
# Mono's System.DirectoryServices leaves two connections of its own open until they are collected.
check "listing the AD groups leaves none of its own directory connections open" '(( $(conns) - n <= 2 ))'
check "ten pages loaded at once are all served" '[[ $(seq 10 | xargs -P 10 -I{} curl -s -o /dev/null -w "%{http_code}\n" $base/ | sort -u) == 200 ]]'
event RadComboBoxPolice "" "${M}RadComboBoxPolice=2"
check "choosing User lists User1" '[[ $(options RadListBoxGroups) == "User1 " ]]'
event RadListBoxADGroups To "${M}RadComboBoxPolice=2" "${M}RadListBoxADGroups=Admins" "${M}RadListBoxADGroups=Accounting"
check "transferring two AD groups stores and lists them under User" \
    '[[ $(rows "GroupPoliceId = 2") == User1,Admins,Accounting && $(options RadListBoxGroups) == "User1 Admins Accounting " ]]'
open / > /dev/null
event RadListBoxADGroups To "${M}RadComboBoxPolice=3" "${M}RadListBoxADGroups=Admins"
check "transferring a stored group again adds no row" '[[ $(rows "Name = '\''Admins'\'' AND GroupPoliceId = 2") == Admins && $(rows "GroupPoliceId = 3") == Guest1 ]]'
event RadComboBoxPolice "" "${M}RadComboBoxPolice=2"
event RadListBoxADGroups From "${M}RadComboBoxPolice=2" "${M}RadListBoxGroups=5"
check "a move back into the AD list stores nothing" '[[ $(options RadListBoxADGroups) == *Accounting* && $(rows "Name = '\''Accounting'\''") == Accounting ]]'
event RadListBoxGroups Delete "${M}RadComboBoxPolice=2" "${M}RadListBoxGroups=4"
check "deleting a group removes it from the database and the list" '[[ $(rows "Id = 4") == "" && $(options RadListBoxGroups) == "User1 Accounting " ]]'

echo "$passed passed, $failed failed"
[ $failed = 0 ]

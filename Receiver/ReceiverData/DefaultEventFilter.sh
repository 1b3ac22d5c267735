#!/bin/sh
# The receiver's standard event filter: reads a VOEvent on standard input and prints
# "project|message|template|timecrit" for an event of an active type, "|message|" for a known type
# that is not active, and nothing for others. Arguments: /ftypes:<codes> /rxdata:<dir> /signer:<ivorn>.
# Types: SWF (Swift BAT GRB positions), US1 (the receiver's test events).
for a; do case $a in /ftypes:*) types=",$(echo "${a#/ftypes:}" | tr -d ' '),";; esac; done
ivorn=$(tr '\n' ' ' | grep -o 'ivorn="[^"]*"' | head -n 1 | sed 's/^ivorn="//; s/"$//')
case $ivorn in
  ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_*) code=SWF; name="GRB ${ivorn##*_Pos_}"; what="Swift BAT GRB position";;
  ivo://com.alrino/test#*) code=US1; name="Test ${ivorn##*#}"; what="Receiver test event";;
  *) exit 0;;
esac
case $types in
  *",$code,"*) echo "$name|~i$what|FollowUp|timecrit";;
  *) echo "|~i$what: type $code is not active|";;
esac

#!/usr/bin/env bash
# Stand-in for the provider's network: two network namespaces joined by a veth pair, the gateway
# (where the auth server stand-in listens) and the client (one Ethernet card, the gateway as its
# default route and its DNS). Nothing in them reaches beyond this machine.
#   provider-net.sh up                 create both namespaces (again, if they exist)
#   provider-net.sh server ACCOUNTS    (re)start the auth server stand-in in the gateway; its process
#                                      id is kept in authserver.pid beside ACCOUNTS
#   provider-net.sh run COMMAND...     run a command in the client namespace
#   provider-net.sh down               remove both namespaces
set -e
GATEWAY_NS=dv-gateway CLIENT_NS=dv-client
GATEWAY_IP=10.77.0.1 CLIENT_IP=10.77.0.2
here=$(cd "$(dirname "$0")" && pwd)

case "$1" in
up)
    "$0" down
    ip netns add $GATEWAY_NS
    ip netns add $CLIENT_NS
    ip link add dv-gw0 netns $GATEWAY_NS type veth peer name eth0 netns $CLIENT_NS
    ip -n $GATEWAY_NS addr add $GATEWAY_IP/24 dev dv-gw0
    ip -n $GATEWAY_NS link set dv-gw0 up
    ip -n $GATEWAY_NS link set lo up
    ip -n $CLIENT_NS addr add $CLIENT_IP/24 dev eth0
    ip -n $CLIENT_NS link set eth0 up
    ip -n $CLIENT_NS link set lo up
    ip -n $CLIENT_NS route add default via $GATEWAY_IP
    mkdir -p /etc/netns/$CLIENT_NS
    echo "nameserver $GATEWAY_IP" > /etc/netns/$CLIENT_NS/resolv.conf
    ;;
server)
    accounts=$(readlink -f "$2")
    pidfile=$(dirname "$accounts")/authserver.pid
    # Stops only the server that an earlier start left beside this account file, by its id.
    if [ -f "$pidfile" ] && grep -qs AuthServer.dll "/proc/$(cat "$pidfile")/cmdline"; then
        kill "$(cat "$pidfile")"
        tail --pid="$(cat "$pidfile")" -f /dev/null
    fi
    dll=$here/AuthServer/bin/Debug/net10.0/AuthServer.dll
    ip netns exec $GATEWAY_NS dotnet "$dll" "$accounts" > "$(dirname "$accounts")/authserver.log" 2>&1 &
    echo $! > "$pidfile"
    for i in $(seq 100); do
        ip netns exec $CLIENT_NS bash -c "echo > /dev/tcp/$GATEWAY_IP/8445" 2>/dev/null && exit 0
        sleep 0.2
    done
    echo "the auth server stand-in did not start" >&2
    exit 1
    ;;
run)
    shift
    exec ip netns exec $CLIENT_NS "$@"
    ;;
down)
    ip netns del $CLIENT_NS 2>/dev/null || true
    ip netns del $GATEWAY_NS 2>/dev/null || true
    ;;
*)
    sed -n '2,10p' "$0"
    exit 2
    ;;
esac

"""Drives the page over HTTP as a browser would, on the site that start.sh serves."""
import os, re, signal, subprocess, time
import pytest, requests

SITE = os.path.dirname(os.path.abspath(__file__)) + "/.."
PAGE = "http://127.0.0.1:8471/MostActiveSecurities.aspx"


@pytest.fixture(scope="session", autouse=True)
def site():
    proc = subprocess.Popen(["sh", SITE + "/start.sh"], start_new_session=True)
    for _ in range(60):
        if time.sleep(1) or requests.get(PAGE, timeout=120).ok:  # the first request compiles the site
            break
    yield
    os.killpg(proc.pid, signal.SIGTERM)


def sign_in(ex, fim=None):
    session = requests.Session()
    return session, session.get(PAGE.replace("MostActiveSecurities", "stubs/SignIn"), params={"ex": ex, "fim": fim}).text


def post(session, page, **fields):
    hidden = re.findall(r'type="hidden" name="(\w+)" id="\w+" value="([^"]*)"', page)
    return session.post(PAGE, data=dict(hidden, **{"rbVolumeValue": "rbVolumeValue_0", **fields})).text


def options(page, name):
    return re.findall(r'<option (?:selected="selected" )?value="([^"]*)"', re.search(name + '".*?</select>', page, re.S).group())


def submit(session, page, **fields):
    return rows(post(session, page, btnSubmit="Submit", **fields))


def rows(page):
    assert re.findall(r'<th id="(\d+)" scope="col">([^<]*)', page) == [
        ("7", "Security"), ("31", "Instrument"), ("79", "Last Traded Price"), ("91", "Volume"), ("8", "Value")]
    found = re.findall(r'<tr( style="display:none;")?>\s*<td>(\w+)', page)
    assert all(hidden for hidden, _ in found)
    return [symbol for _, symbol in found]


def test_signed_in_user_sees_exchanges_instruments_and_report():
    session, page = sign_in("1,2,3,5,13")
    assert options(page, "cmbExchange") == ["5", "1", "3", "13"] and options(page, "cmbInstrument") == ["", "FUTCOM"]
    assert 'name="txtGroup" disabled' in page and 'name="cmbInstrument" disabled' in page and len(rows(page)) == 7
    assert 'href="css/Grid.css"' in page and "<b>Most Active Securities</b>" in page


def test_exchange_change_rebinds_instruments_and_controls():
    session, page = sign_in("5,3,1,13", "OPTCUR")
    page = post(session, page, cmbExchange="3")
    assert options(page, "cmbInstrument") == ["", "EQ"] and "disabled" not in page
    page = post(session, page, cmbExchange="13", txtGroup="A")
    assert options(page, "cmbInstrument") == ["", "OPTCUR"] and 'name="cmbInstrument" disabled' not in page
    assert 'name="txtGroup" disabled="disabled" id="txtGroup" onkeypress' in page and len(rows(page)) == 7


def test_without_a_session_page_renders_and_change_is_logged():
    assert not re.search("<option|<table", requests.get(PAGE).text)
    log = SITE + "/src/App_Data/ErrorLog.txt"
    start = os.path.getsize(log) if os.path.exists(log) else 0
    page = post(requests.Session(), sign_in("5,3")[1], cmbExchange="3")
    with open(log) as written:
        written.seek(start)
        assert re.search(r"cmbExchange_SelectedIndexChanged: .*Object reference.*\n.*at MostActiveSecurities\.cmbEx", written.read())
    assert len(rows(page)) == 7


def test_submit_binds_the_chosen_report_most_active_first():
    session, page = sign_in("5,1,3")
    page = post(session, page, cmbExchange="1")
    assert submit(session, page) == ["ALPHA", "CHARLIE", "BRAVO"]
    assert submit(session, page, rbVolumeValue="rbVolumeValue_1") == ["BRAVO", "ALPHA", "CHARLIE"]
    assert submit(session, page, cmbInstrument="BE") == ["CHARLIE"]
    page = post(session, page, cmbExchange="3")
    assert submit(session, page, txtGroup="b") == ["ECHO"]


def test_submit_shows_validation_messages_and_keeps_the_report():
    for ex, group, message in (("2,4", "", "Select an exchange."), ("3", "A-1", "The group takes letters and digits only.")):
        session, page = sign_in(ex)
        answer = post(session, page, btnSubmit="Submit", txtGroup=group)
        assert "<li>" + message in answer and rows(answer) == rows(page)
